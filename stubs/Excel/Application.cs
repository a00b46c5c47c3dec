// Stand-in for the Excel automation assembly (namespace Excel): the application, its workbooks and sheets, handed on to NPOI, which reads and writes .xls/.xlsx files.
using System;
using System.Collections;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Excel
{
	public enum XlPlatform { xlMacintosh = 1, xlWindows = 2, xlMSDOS = 3 }

	/// <summary>
	/// What the application offers as its Application property (itself).
	/// </summary>
	public abstract class _Application
	{
		public Application Application { get { return (Application)this; } }
	}

	/// <summary>
	/// The spreadsheet application: a set of open workbooks, the last opened one active.
	/// </summary>
	public class Application : _Application
	{
		private Workbooks _workbooks;
		private bool _visible = false;
		private bool _displayAlerts = true;
		private bool _screenUpdating = true;

		public Application()
		{
			_workbooks = new Workbooks(this);
		}

		public bool Visible { get { return _visible; } set { _visible = value; } }
		public bool DisplayAlerts { get { return _displayAlerts; } set { _displayAlerts = value; } }
		/// <summary>
		/// A visible application shows its workbooks: turning screen updating on writes each workbook that has a file
		/// to that file, where the user opens what Excel would show.
		/// </summary>
		public bool ScreenUpdating
		{
			get { return _screenUpdating; }
			set
			{
				_screenUpdating = value;
				if (value && _visible)
					foreach (Workbook wb in _workbooks)
						if (wb.FullName != null) wb.Save();
			}
		}
		public Workbooks Workbooks { get { return _workbooks; } }
		public Workbook ActiveWorkbook { get { return _workbooks.Active; } }
		public Worksheet ActiveSheet { get { return ActiveWorkbook == null ? null : ActiveWorkbook.ActiveSheet; } }
		public Sheets Worksheets { get { return ActiveWorkbook == null ? null : ActiveWorkbook.Worksheets; } }
		public Sheets Sheets { get { return Worksheets; } }

		/// <summary>
		/// The cells of the active sheet.
		/// </summary>
		public Range Cells { get { return ActiveSheet == null ? null : ActiveSheet.Cells; } }

		public void Quit()
		{
			_workbooks.Close();
		}
	}

	public class ApplicationClass : Application
	{
	}

	public class Workbooks : IEnumerable
	{
		private Application _app;
		private ArrayList _list = new ArrayList();

		internal Workbooks(Application app) { _app = app; }

		internal Workbook Active { get { return _list.Count == 0 ? null : (Workbook)_list[_list.Count - 1]; } }
		public int Count { get { return _list.Count; } }
		public Workbook this[object index]
		{
			get
			{
				if (index is int) return (Workbook)_list[(int)index - 1];
				foreach (Workbook wb in _list)
					if (wb.Name == index.ToString()) return wb;
				return null;
			}
		}

		/// <summary>
		/// Opens the workbook file (.xls or .xlsx); the other arguments of Excel's Open are taken
		/// and not needed.
		/// </summary>
		public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null,
			object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null,
			object Origin = null, object Delimiter = null, object Editable = null, object Notify = null,
			object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
		{
			IWorkbook book;
			using (FileStream fs = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				book = WorkbookFactory.Create(fs);
			}
			Workbook wb = new Workbook(_app, book, Path.GetFullPath(Filename));
			_list.Add(wb);
			return wb;
		}

		/// <summary>
		/// A new workbook with one sheet (saved as .xls unless SaveAs names .xlsx).
		/// </summary>
		public Workbook Add(object Template = null)
		{
			IWorkbook book;
			if (Template is string && File.Exists((string)Template))
			{
				using (FileStream fs = new FileStream((string)Template, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					book = WorkbookFactory.Create(fs);
			}
			else
			{
				book = new HSSFWorkbook();
				book.CreateSheet("Sheet1");
			}
			Workbook wb = new Workbook(_app, book, null);
			_list.Add(wb);
			return wb;
		}

		internal void Remove(Workbook wb) { _list.Remove(wb); }

		public void Close()
		{
			_list.Clear();
		}

		public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
	}

	/// <summary>
	/// A workbook, kept in an NPOI workbook and written to its file by Save/SaveAs.
	/// </summary>
	public class Workbook
	{
		private Application _app;
		private IWorkbook _book;
		private string _fullName;
		private Sheets _sheets;

		internal Workbook(Application app, IWorkbook book, string fullName)
		{
			_app = app;
			_book = book;
			_fullName = fullName;
			_sheets = new Sheets(this);
		}

		internal IWorkbook Book { get { return _book; } }
		public Application Application { get { return _app; } }
		public string FullName { get { return _fullName; } }
		public string Name { get { return _fullName == null ? "Book1" : Path.GetFileName(_fullName); } }
		public Sheets Worksheets { get { return _sheets; } }
		public Sheets Sheets { get { return _sheets; } }

		public Worksheet ActiveSheet
		{
			get { return _book.NumberOfSheets == 0 ? null : new Worksheet(this, _book.GetSheetAt(_book.ActiveSheetIndex)); }
		}

		public void Save()
		{
			if (_fullName == null)
				throw new InvalidOperationException("The workbook has no file yet: use SaveAs.");
			Write(_fullName);
		}

		public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
			object ReadOnlyRecommended = null, object CreateBackup = null, object AccessMode = null, object ConflictResolution = null,
			object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
		{
			string file = Path.GetFullPath(Filename.ToString());
			bool xlsx = file.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase);
			if (xlsx && _book is HSSFWorkbook)
				_book = Copy(_book, new XSSFWorkbook());
			else if (!xlsx && _book is XSSFWorkbook)
				_book = Copy(_book, new HSSFWorkbook());
			_fullName = file;
			Write(file);
		}

		public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
		{
			if (SaveChanges is bool && (bool)SaveChanges)
			{
				if (Filename != null && Filename.ToString().Length > 0) SaveAs(Filename);
				else Save();
			}
			_app.Workbooks.Remove(this);
		}

		private void Write(string file)
		{
			using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
				_book.Write(fs);
		}

		private static IWorkbook Copy(IWorkbook from, IWorkbook to)
		{
			for (int s = 0; s < from.NumberOfSheets; s++)
			{
				ISheet src = from.GetSheetAt(s);
				ISheet dst = to.CreateSheet(src.SheetName);
				for (int r = src.FirstRowNum; r <= src.LastRowNum; r++)
				{
					IRow row = src.GetRow(r);
					if (row == null) continue;
					IRow nrow = dst.CreateRow(r);
					for (int c = Math.Max((int)row.FirstCellNum, 0); c < row.LastCellNum; c++)
					{
						ICell cell = row.GetCell(c);
						if (cell == null) continue;
						Range.Write(nrow.CreateCell(c), Range.Read(cell));
					}
				}
			}
			return to;
		}
	}

	public class Sheets : IEnumerable
	{
		private Workbook _wb;
		internal Sheets(Workbook wb) { _wb = wb; }

		public int Count { get { return _wb.Book.NumberOfSheets; } }

		/// <summary>
		/// A sheet by its number (from 1) or name.
		/// </summary>
		public Worksheet this[object index]
		{
			get
			{
				ISheet sheet = index is int ? _wb.Book.GetSheetAt((int)index - 1) : _wb.Book.GetSheet(index.ToString());
				return sheet == null ? null : new Worksheet(_wb, sheet);
			}
		}

		public Worksheet Add(object Before = null, object After = null, object Count = null, object Type = null)
		{
			ISheet sheet = _wb.Book.CreateSheet();
			_wb.Book.SetActiveSheet(_wb.Book.GetSheetIndex(sheet));
			return new Worksheet(_wb, sheet);
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList list = new ArrayList();
			for (int i = 0; i < _wb.Book.NumberOfSheets; i++)
				list.Add(new Worksheet(_wb, _wb.Book.GetSheetAt(i)));
			return list.GetEnumerator();
		}
	}

	public class Worksheet
	{
		private Workbook _wb;
		private ISheet _sheet;

		internal Worksheet(Workbook wb, ISheet sheet) { _wb = wb; _sheet = sheet; }

		internal ISheet Sheet { get { return _sheet; } }
		public Workbook Parent { get { return _wb; } }
		public string Name { get { return _sheet.SheetName; } set { _wb.Book.SetSheetName(_wb.Book.GetSheetIndex(_sheet), value); } }

		/// <summary>
		/// All cells of the sheet: Cells[row, column] from 1.
		/// </summary>
		public Range Cells { get { return new Range(this, 1, 1, int.MaxValue, int.MaxValue); } }

		/// <summary>
		/// The rectangle from the first to the last cell in use.
		/// </summary>
		public Range UsedRange
		{
			get
			{
				int lastRow = _sheet.PhysicalNumberOfRows == 0 ? 0 : _sheet.LastRowNum + 1;
				int lastCol = 0;
				for (int r = 0; r < lastRow; r++)
				{
					IRow row = _sheet.GetRow(r);
					if (row != null && row.LastCellNum > lastCol) lastCol = row.LastCellNum;
				}
				return new Range(this, 1, 1, lastRow, lastCol);
			}
		}

		public void Activate()
		{
			_wb.Book.SetActiveSheet(_wb.Book.GetSheetIndex(_sheet));
		}

		public Range get_Range(object Cell1, object Cell2 = null)
		{
			return Range.FromAddress(this, Cell1.ToString(), Cell2 == null ? null : Cell2.ToString());
		}
	}
}
