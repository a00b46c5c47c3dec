/*
 * Moves rows between an Excel sheet and a database table. UpdateFromExcel and InsertFromExcel read
 * every row of the sheet named by TableName in FileName, build one SQL template with numbered {n}
 * placeholders from a field map whose column 0 names the Excel column and column 1 the database
 * column, and then fill and run it per row inside one database transaction. ExportToExcel goes the
 * other way, creating a sheet from DataSource and inserting each row. Outcome messages go to
 * ErrMsg, while exceptions are raised through FireBusinessError, which the constructor wires to
 * logging.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using etier.util;
using etier.db;
using etier.report;
namespace etier.business.bo
{
	public class ImportExportBO:etier.business.bi.ImportExportBI
	{
		public ImportExportBO()
		{
			// Subscribing here means the event always has a handler, so raising it in
			// ProcessException never meets a null delegate.
			FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}
				
		protected void ProcessException(string strOperateInfo,Exception ex)
		{
			FireBusinessError(this,new BusinessErrorEventArgs(strOperateInfo,ex.Message));
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL literal: O'Neil becomes
		/// O''Neil. Null comes back unchanged.
		/// </summary>
		private static string SqlQuote(string value)
		{
			if(value == null) return null;
			return value.Replace("'","''");
		}

		//一次性替换模板中的{n}占位符
		private static string FillPlaceholders(string template,string[] values)
		{
			// All placeholders are replaced in a single pass, so text inside a value that looks
			// like {n} is not substituted again. A placeholder whose index is out of range or
			// whose value is null stays as written: "a={0},b={2}" with values ["1", null] gives
			// "a=1,b={2}".
			return Regex.Replace(template,@"\{(\d+)\}",delegate(Match m)
			{
				int index = int.Parse(m.Groups[1].Value);
				return index < values.Length && values[index] != null ? values[index] : m.Value;
			});
		}

		//try to add this BI to logging
		protected void OnFireBusinessError(Object sender,BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

		public event BusinessErrorEventHandler FireBusinessError;

		private string filename;
		/// <summary>
		/// excel文件名
		/// </summary>
		public string FileName{
			get{
				return filename;
			}
			set{
				filename=value;
			}
		}

		private string tablename;
		/// <summary>
		/// These three names are the columns of dtFixed, written by AddFixColumn and read by
		/// InsertFromExcel.
		/// </summary>
		private const string ColumnNames="ColumnName";
		private const string DataType="Datatype";
		private const string DataValue="DataValue";
		private string dbtablename=string.Empty;
		/// <summary>
		/// Stays null until AddFixColumn is first called; InsertFromExcel then adds one column per
		/// row of it to every insert.
		/// </summary>
		private DataTable dtFixed=null;
		private string errmsg;

		/// <summary>
		/// Excel文件中的表名，在具体的业务类中设置
		/// </summary>
		public string TableName{
			
			get{
				return tablename;
			}
			set{
				tablename=value;
			}
		}

		public string DBTableName{
			get{
				return dbtablename;
			}
			set{
				dbtablename=value;								
			}
		}

		private string keyfield;

		/// <summary>
		/// 提取关键字的数据列名，用于执行时提取关键字
		/// </summary>
		public string KeyField{
			get{
				return keyfield;
			}
			set{
				keyfield=value;
			}
		}

		private ArrayList exportColumns;

		/// <summary>
		/// 要导出的列，这个不设置则导出DataView中的所有的列，本类中不检测时候合法，要自己在业务类中设置
		/// </summary>
		public ArrayList ExportColumns{
			get{
				return exportColumns;
			}
			set{
				exportColumns=value;
			}
		}

		private DataView dataView;

		/// <summary>
		/// 要导出的数据，
		/// </summary>
		public DataView DataSource{
			get{
				return dataView;
			}
			set{
				dataView=value;
			}
		}

		/// <summary>
		/// 获取导入时控制显示的DataView，包括数据列名，有数据类型，只读属性是只读的
		/// 依赖属性Filename、TableName
		/// </summary>
		public DataView ImportFieldDataView{
			get{
				try
				{
					// The file is opened again on each read; on failure the error is raised
					// through FireBusinessError and null is returned.
					IExcelAccess excelAccess=DBAccessFactory.GetExcelAccess(filename);				
					return excelAccess.QueryFieldDataView(tablename);
				}
				catch(Exception e)
				{
					this.ProcessException("取得倒入的列出错",e);
					return null;
				}
			}
		}

		/// <summary>
		/// 开启事务，根据fieldMap中数据源的关键字更新数据库中的记录
		/// </summary>
		/// <param name="fieldMap"></param>
		/// <returns></returns>
		public bool UpdateFromExcel(DataView fieldMap)
		{
			// These checks set ErrMsg and return false before the file or the database is touched.
			if(filename == null || filename.Length == 0)
			{
				errmsg = "导入失败：文件名不能为空！";
				return false;
			}
			if(tablename == null || tablename.Length == 0)
			{
				errmsg = "导入失败：表名不能为空！";
				return false;
			}

			//取出Excel中的数据记录			
			IExcelAccess excelAccess=DBAccessFactory.GetExcelAccess(filename);
			DataView dvReader=excelAccess.QueryDataView("select * from [" + tablename + "]",tablename);

			//构造SQL
			string strSQL="UPDATE  " + dbtablename + " SET ";
			string strSQLPart="";
			int i;
			int keyfieldIndex = -1;
			// Example: map rows (A,name), (B,id), (C,age) with KeyField "id" give "UPDATE t SET
			// name='{1}',age='{3}' WHERE id='{0}'". Placeholder numbers follow map row index plus
			// one, and the key's value takes {0}.
			for(i = 0;i < fieldMap.Count;i++)
			{
				// A map row with an empty database column name is unmapped and contributes
				// nothing.
				if(fieldMap[i][1].ToString().Length == 0) continue;
				if(fieldMap[i][1].ToString().Equals(keyfield))
				{
					keyfieldIndex = i;
					continue;
				}

				//拼字符串
				strSQL += strSQLPart + fieldMap[i][1].ToString();
				strSQL += "='{" + (i + 1).ToString() + "}'";
				strSQLPart = ",";
			}
			strSQL+= " WHERE " + keyfield + "='{0}'";
			// A missing key mapping is caught after the template is built but before the
			// transaction opens, so the database is left unchanged.
			if(keyfieldIndex < 0)
			{
				errmsg = "导入失败：关键字段未映射！";
				return false;
			}

			StringBuilder sb;
			int j,k;
			//开启事务执行更新
			try
			{
				DBAccessFactory.GetDBAccess().BeginTransaction();
                //预取序列号

                DBAccessFactory.GetDBAccess().GetNewIds(dbtablename,dvReader.Count);

				for(j = 0;j < dvReader.Count;j++)
				{
					// After the building loop, i equals fieldMap.Count, so the array has one slot
					// per map row plus slot 0 for the key.
					string[] values = new string[i + 1];
					values[0] = SqlQuote(dvReader[j][fieldMap[keyfieldIndex][0].ToString()].ToString());
					for(k = 0;k < i;k++)
					{
						if(fieldMap[k][1].ToString().Length==0) continue;
						values[k + 1] = SqlQuote(dvReader[j][fieldMap[k][0].ToString()].ToString());
					}
					sb=new StringBuilder(FillPlaceholders(strSQL,values));
					//如果时数值
					sb.Replace(",,",",0,");
					DBAccessFactory.GetDBAccess().ExecNonQuery(sb.ToString());
				}

				// Commits only after every row has run; an exception in the loop rolls back all of
				// them through EndTransaction(false) below.
				DBAccessFactory.GetDBAccess().EndTransaction(true);

				//返回更新结果
				errmsg = "导入成功！";
				return true;
			}
			catch(Exception e)
			{
				// ErrMsg is not updated on this path and keeps its earlier value; the exception
				// message reaches listeners through ProcessException.
				DBAccessFactory.GetDBAccess().EndTransaction(false);

				this.ProcessException("导入失败",e);
				
				return false;
			}
		}

		public bool InsertFromExcel(DataView fieldMap)
		{
			if(filename == null || filename.Length == 0)
			{
				errmsg = "导入失败：文件名不能为空！";
				return false;
			}
			if(tablename == null || tablename.Length == 0)
			{
				errmsg = "导入失败：表名不能为空！";
				return false;
			}
            
			//只保留非序列号字段
			fieldMap.RowFilter="数据列名<>'"+keyfield+"'";

			//取出Excel中的数据记录			
			IExcelAccess excelAccess=DBAccessFactory.GetExcelAccess(filename);
			DataView dvReader=excelAccess.QueryDataView("select * from [" + tablename + "]",tablename);

			//构造SQL
			string strSQL="INSERT INTO " + dbtablename + " (";
			string strSQLPart="";
			// Example: mapped columns a and b plus fixed column f give "INSERT INTO t (id,a,b,f)
			// VALUES ('{0}',{1},{2},{3})". Only the key placeholder is quoted here, because the
			// other values bring their own quotes or the word null.
			strSQL+=keyfield;
			strSQLPart+="'{0}'";

			int i;
			for(i = 0;i < fieldMap.Count;i++)
			{
				if(fieldMap[i][1].ToString().Length==0) continue;
				strSQL+=","+fieldMap[i][1].ToString();
				strSQLPart += ",{" + (i + 1).ToString() + "}";
			}
            
			// Fixed columns take placeholder numbers after all map rows, skipped ones included.
			int begin=i;

			//拼合固定加入的列
			if(dtFixed!=null)
				for(int j=0;j<dtFixed.Rows.Count;j++)
				{
					DataRow row=dtFixed.Rows[j];
					strSQL +="," + row[ColumnNames].ToString();

					strSQLPart += ",{" + (begin+1).ToString() + "}";
					begin++;
				}
            
			strSQL+= ") VALUES (" + strSQLPart + ")";

			StringBuilder sb;

			//开启事务执行更新
			try
			{
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//预取序列号
				string [] ids=DBAccessFactory.GetDBAccess().GetNewIds(dbtablename,dvReader.Count);

				for(i = 0;i < dvReader.Count;i++)
				{
					string[] values = new string[begin + 1];
					values[0] = ids[i];

					int j;
					//映射列部分
					for(j = 0;j < fieldMap.Count;j++)
					{
						if(fieldMap[j][1].ToString().Length==0) continue;
						string cell = dvReader[i][fieldMap[j][0].ToString()].ToString();
						// An empty cell is written as SQL null rather than an empty string.
						values[j + 1] = cell.Length == 0 ? "null" : "'" + SqlQuote(cell) + "'";
					}

					//固定列部分
					if(this.dtFixed!=null)
						for(int k=0;k<dtFixed.Rows.Count;k++)
						{
							DataRow row=dtFixed.Rows[k];
							string fixValue = row[DataValue].ToString();
							if(row[DataType].ToString().Equals("字符串类型"))
							{
								// After the loop above, j equals fieldMap.Count, so j + k + 1
								// matches the placeholder given to fixed row k. Values of any
								// other type are inserted verbatim and must already be valid SQL.
								values[j + k + 1] = fixValue.Length == 0 ? "null" : "'" + SqlQuote(fixValue) + "'";
							}
							else
							{
								values[j + k + 1] = fixValue;
							}
						}

					sb=new StringBuilder(FillPlaceholders(strSQL,values));
					DBAccessFactory.GetDBAccess().ExecNonQuery(sb.ToString());
				}

				DBAccessFactory.GetDBAccess().EndTransaction(true);

				//返回更新结果
				errmsg = "导入成功！";
				return true;
			}
			catch(Exception e)
			{

				DBAccessFactory.GetDBAccess().EndTransaction(false);

				this.ProcessException("导入失败",e);
				
				return false;
			}
		}   
		/// <summary>
		/// 将dataView导出为excel文件
		/// </summary>
		/// <returns>true：成功；false：失败</returns>
		public bool ExportToExcel()
		{
			if(filename == null || filename.Length == 0)
			{
				errmsg = "导出失败：文件名不能为空！";
				return false;
			}

			try
			{
				// Inside try, but this returns false with ErrMsg set instead of reaching the catch
				// block.
				if(dataView == null)
				{
					errmsg = "导出失败：数据源不能为空！";
					return false;
				}
				string tableName = dataView.Table.TableName;
				//取出导出列的数组
				String[] expColumns;
				int i;
				// A missing or empty ExportColumns exports every column in table order; listed
				// names are not checked against the table.
				if(exportColumns != null && exportColumns.Count > 0)
				{
					expColumns = new string[exportColumns.Count];
					for(i = 0;i < exportColumns.Count;i++)
					{
						expColumns[i] = exportColumns[i].ToString();
					}
				}else{
					expColumns = new string[dataView.Table.Columns.Count];
					for(i = 0;i < dataView.Table.Columns.Count;i++)
					{
						expColumns[i] = dataView.Table.Columns[i].ToString();
					}
				}
				//构造建表SQL
				string strCreateTableSQL = "CREATE TABLE " + tableName + " (";
				for(i = 0;i < expColumns.Length;i++)
				{
					if(i > 0) strCreateTableSQL += ", ";
					strCreateTableSQL += expColumns[i] + " char(255)";
				}
				strCreateTableSQL += ")";
                
				IExcelAccess excelAccess=DBAccessFactory.GetExcelAccess(filename);

				//建表
				excelAccess.ExecNonQuery(strCreateTableSQL);

				//插入数据记录
				for(int j = 0;j < dataView.Count;j++)
				{
					//构造插入语句
					strCreateTableSQL = "INSERT INTO " + tableName + " (";
					int k;
					for(k = 0;k < expColumns.Length;k++)
					{
						if(k > 0) strCreateTableSQL += ",";
						strCreateTableSQL += expColumns[k];
					}
					strCreateTableSQL += ") VALUES (";
					for(k = 0;k < expColumns.Length;k++)
					{
						if(k > 0) strCreateTableSQL += ",";
						strCreateTableSQL += "'" + SqlQuote(dataView[j][expColumns[k]].ToString()) + "'";
					}
					strCreateTableSQL += ")";

					//插入数据
					excelAccess.ExecNonQuery(strCreateTableSQL);
				}
				errmsg = "导出成功！";

				return true;
			}catch(Exception e)
			{
				ProcessException("导出失败",e);
				return false;
			}
		}
		public string ErrMsg{
			get{
				return errmsg;
			}
			set{
				errmsg=value;
			}
		}
		public void AddFixColumn(string columnname, string datatype, string fixvalue)
		{
            try
			{
				if(dtFixed==null)
				{
					dtFixed=new DataTable();
					dtFixed.Columns.Add(ColumnNames);
					dtFixed.Columns.Add(DataType);
					dtFixed.Columns.Add(DataValue);
				}
				// A column name already present is ignored, so the first value given for a name is
				// kept.
				if(dtFixed.Select("ColumnName='"+columnname+"'").Length>0) return;
				DataRow row=dtFixed.NewRow();
				row[ColumnNames]=columnname;
				row[DataType]=datatype;
				row[DataValue]=fixvalue;
				dtFixed.Rows.Add(row);
			}
			catch(Exception e)
			{
				this.ProcessException("错误",e);
			}
		}
	}
}
