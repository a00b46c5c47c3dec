// Stand-in for the Jet OLE DB Excel driver (Microsoft.Jet.OLEDB.4.0, Windows only) behind ExcelAccess:
// answers the statements ExcelAccess sends ("select *|[a],[b] from [Sheet1$] [where ...]", the sheet list,
// a sheet's columns) on the workbook read through the Excel stand-in. First row = column names (HDR=YES).
namespace etier.report
{
	using System;
	using System.Data;
	using System.Text.RegularExpressions;

	public class ExcelSheetQuery
	{
		private static Regex selectSql = new Regex(@"^\s*select\s+(.+?)\s+from\s+\[?([^\]]+?)\]?(?:\s+where\s+(.+))?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

		/// <summary>
		/// The sheets as Jet lists them: TABLE_NAME is the sheet name with "$".
		/// </summary>
		public static DataTable QueryTables(string file)
		{
			DataTable dt = new DataTable("Tables");
			dt.Columns.Add("TABLE_CATALOG");
			dt.Columns.Add("TABLE_SCHEMA");
			dt.Columns.Add("TABLE_NAME");
			dt.Columns.Add("TABLE_TYPE");
			Excel.Application app = new Excel.ApplicationClass();
			Excel.Workbook book = app.Workbooks.Open(file);
			foreach (Excel.Worksheet sheet in book.Worksheets)
			{
				dt.Rows.Add(null, null, sheet.Name + "$", "TABLE");
			}
			book.Close(false);
			app.Quit();
			return dt;
		}

		/// <summary>
		/// The columns of a sheet as GetSchemaTable gives them (ColumnName, ColumnOrdinal, DataType).
		/// </summary>
		public static DataTable QuerySchema(string file, string sheet)
		{
			DataTable dt = new DataTable("SchemaTable");
			dt.Columns.Add("ColumnName");
			dt.Columns.Add("ColumnOrdinal", typeof(int));
			dt.Columns.Add("DataType", typeof(Type));
			DataTable data = ReadSheet(file, sheet);
			foreach (DataColumn col in data.Columns)
			{
				dt.Rows.Add(col.ColumnName, col.Ordinal, col.DataType);
			}
			return dt;
		}

		/// <summary>
		/// Runs a select on a sheet: the named columns (or all), the rows matching the where clause.
		/// </summary>
		public static DataTable Query(string file, string sql, string name)
		{
			Match m = selectSql.Match(sql);
			if (!m.Success)
			{
				throw new etier.db.DBException("Excel文件只支持查询语句：" + sql);
			}
			DataTable data = ReadSheet(file, m.Groups[2].Value);
			DataRow[] rows = m.Groups[3].Success ? data.Select(m.Groups[3].Value) : data.Select();
			DataTable dt = new DataTable(name);
			string fields = m.Groups[1].Value.Trim();
			if (fields == "*")
			{
				foreach (DataColumn col in data.Columns) dt.Columns.Add(col.ColumnName);
			}
			else
			{
				foreach (string field in fields.Split(','))
				{
					string f = field.Trim().Trim('[', ']');
					if (!data.Columns.Contains(f)) throw new etier.db.DBException("Excel表单中没有列：" + f);
					dt.Columns.Add(f);
				}
			}
			foreach (DataRow row in rows)
			{
				DataRow r = dt.NewRow();
				foreach (DataColumn col in dt.Columns) r[col.ColumnName] = row[col.ColumnName];
				dt.Rows.Add(r);
			}
			return dt;
		}

		private static DataTable ReadSheet(string file, string sheetName)
		{
			string name = sheetName.Trim().Trim('\'').TrimEnd('$');
			Excel.Application app = new Excel.ApplicationClass();
			Excel.Workbook book = app.Workbooks.Open(file);
			try
			{
				Excel.Worksheet sheet = null;
				foreach (Excel.Worksheet s in book.Worksheets)
				{
					if (s.Name == name) sheet = s;
				}
				if (sheet == null) throw new etier.db.DBException("Excel文件中没有表单：" + sheetName);
				Excel.Range used = sheet.UsedRange;
				DataTable dt = new DataTable(name);
				for (int c = 1; c <= used.ColumnCount; c++)
				{
					string header = ((Excel.Range)sheet.Cells[1, c]).Text.Trim();
					dt.Columns.Add(header.Length == 0 || dt.Columns.Contains(header) ? "F" + c : header);
				}
				for (int r = 2; r <= used.RowCount; r++)
				{
					DataRow row = dt.NewRow();
					bool empty = true;
					for (int c = 1; c <= used.ColumnCount; c++)
					{
						object v = ((Excel.Range)sheet.Cells[r, c]).Value2;
						if (v != null && v.ToString().Length != 0)
						{
							row[c - 1] = v.ToString();
							empty = false;
						}
					}
					if (!empty) dt.Rows.Add(row);
				}
				return dt;
			}
			finally
			{
				book.Close(false);
				app.Quit();
			}
		}
	}
}
