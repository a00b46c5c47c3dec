// Stand-in for the Excel automation assembly (namespace Excel): a range of cells, read and written through NPOI.
using System;
using NPOI.SS.UserModel;

namespace Excel
{
	/// <summary>
	/// Cells from (Row, Column) to (LastRow, LastColumn), counted from 1. Value/Value2 is the
	/// value of the first cell; setting it sets every cell of the range.
	/// </summary>
	public class Range
	{
		private Worksheet _sheet;
		private int _row, _col, _lastRow, _lastCol;

		internal Range(Worksheet sheet, int row, int col, int lastRow, int lastCol)
		{
			_sheet = sheet;
			_row = row; _col = col; _lastRow = lastRow; _lastCol = lastCol;
		}

		public int Row { get { return _row; } }
		public int Column { get { return _col; } }
		public Worksheet Worksheet { get { return _sheet; } }

		/// <summary>
		/// The cell at (row, column) counted from this range's first cell; assigning sets its value.
		/// </summary>
		public object this[object row, object column]
		{
			get { return new Range(_sheet, _row + ToInt(row) - 1, _col + ToInt(column) - 1, _row + ToInt(row) - 1, _col + ToInt(column) - 1); }
			set
			{
				if (value is Range) value = ((Range)value).Value2;
				Write(GetCell(_row + ToInt(row) - 1, _col + ToInt(column) - 1, true), value);
			}
		}

		public Range Rows { get { return this; } }
		public Range Columns { get { return this; } }

		/// <summary>
		/// The number of cells, or of rows/columns of a used range.
		/// </summary>
		public int Count
		{
			get
			{
				long rows = (long)_lastRow - _row + 1, cols = (long)_lastCol - _col + 1;
				return (int)Math.Min(int.MaxValue, rows * cols);
			}
		}

		public int RowCount { get { return _lastRow - _row + 1; } }
		public int ColumnCount { get { return _lastCol - _col + 1; } }

		public object Value2
		{
			// Value2 gives only the first cell's value here, even for a range of many cells, where
			// Excel returns a two-dimensional array; an error cell gives null here, where Excel
			// gives its error code.
			get { ICell cell = GetCell(_row, _col, false); return cell == null ? null : Read(cell); }
			set
			{
				// Setting a value fills at most 65536 rows by 256 columns from the first cell in
				// this stub; Excel sets every cell of the range.
				for (int r = _row; r <= _lastRow && r < _row + 65536; r++)
					for (int c = _col; c <= _lastCol && c < _col + 256; c++)
						Write(GetCell(r, c, true), value);
			}
		}

		public object Value { get { return Value2; } set { Value2 = value; } }

		public string Text
		{
			get { object v = Value2; return v == null ? "" : v.ToString(); }
		}

		public object Formula
		{
			get { ICell cell = GetCell(_row, _col, false); return cell != null && cell.CellType == CellType.Formula ? "=" + cell.CellFormula : Value2; }
			set
			{
				string f = value == null ? "" : value.ToString();
				ICell cell = GetCell(_row, _col, true);
				if (f.StartsWith("=")) cell.SetCellFormula(f.Substring(1));
				else Write(cell, value);
			}
		}

		private ICell GetCell(int row, int col, bool create)
		{
			ISheet sheet = _sheet.Sheet;
			IRow r = sheet.GetRow(row - 1);
			if (r == null)
			{
				if (!create) return null;
				r = sheet.CreateRow(row - 1);
			}
			ICell cell = r.GetCell(col - 1);
			if (cell == null && create)
				cell = r.CreateCell(col - 1);
			return cell;
		}

		private static int ToInt(object o)
		{
			return Convert.ToInt32(o);
		}

		internal static object Read(ICell cell)
		{
			CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
			switch (type)
			{
				case CellType.Numeric: return cell.NumericCellValue;
				case CellType.String: return cell.StringCellValue;
				case CellType.Boolean: return cell.BooleanCellValue;
				case CellType.Blank: return null;
				case CellType.Error: return null;
			}
			return cell.ToString();
		}

		internal static void Write(ICell cell, object value)
		{
			// A DateTime is written as text here, with a midnight time dropped, where Excel stores
			// it as a date serial number.
			if (value == null || value == DBNull.Value)
				cell.SetBlank();
			else if (value is bool)
				cell.SetCellValue((bool)value);
			else if (value is DateTime)
				cell.SetCellValue(((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss").Replace(" 00:00:00", ""));
			else if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
				|| value is long || value is ulong || value is float || value is double || value is decimal)
				cell.SetCellValue(Convert.ToDouble(value));
			else
				cell.SetCellValue(value.ToString());
		}

		/// <summary>
		/// A range named as in "A1" or "A1:C3".
		/// </summary>
		internal static Range FromAddress(Worksheet sheet, string cell1, string cell2)
		{
			if (cell2 == null && cell1.IndexOf(':') > 0)
			{
				string[] parts = cell1.Split(':');
				cell1 = parts[0];
				cell2 = parts[1];
			}
			int r1, c1, r2, c2;
			Parse(cell1, out r1, out c1);
			if (cell2 == null) { r2 = r1; c2 = c1; }
			else Parse(cell2, out r2, out c2);
			return new Range(sheet, r1, c1, r2, c2);
		}

		private static void Parse(string address, out int row, out int col)
		{
			address = address.Replace("$", "").ToUpper();
			int i = 0;
			col = 0;
			while (i < address.Length && char.IsLetter(address[i]))
			{
				col = col * 26 + (address[i] - 'A' + 1);
				i++;
			}
			row = int.Parse(address.Substring(i));
		}
	}
}
