// Stand-in for the Janus GridEX grid assembly (Janus.Windows.GridEX): the print document that prints a grid as a table.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
	/// <summary>
	/// Prints the shown columns and rows of GridEX, page after page, with a page header and
	/// footer (left, centre, right).
	/// </summary>
	public partial class GridEXPrintDocument : PrintDocument
	{
		private GridEX _grid = null;
		private FitColumnsMode _fitColumns = FitColumnsMode.NoFit;
		/// <summary>
		/// PrintCellBackground and PrintCollapsedRows are only stored here: OnPrintPage reads
		/// neither, so cells print without backgrounds and every row GetDataRows returns is
		/// printed, unlike the Janus print document, where these settings change what is printed.
		/// </summary>
		private bool _printCellBackground = true;
		private bool _printCollapsedRows = true;
		private GridEXFormatStyle _pageHeaderFormatStyle = new GridEXFormatStyle();
		/// <summary>
		/// The footer style is kept but never read: the footer is drawn in the grid's body font,
		/// while the header takes its font from PageHeaderFormatStyle, unlike the Janus print
		/// document, which formats the footer with this style.
		/// </summary>
		private GridEXFormatStyle _pageFooterFormatStyle = new GridEXFormatStyle();
		private string _pageHeaderLeft = "", _pageHeaderCenter = "", _pageHeaderRight = "";
		private string _pageFooterLeft = "", _pageFooterCenter = "", _pageFooterRight = "";
		private int _totalPages = 0;
		private int _nextRow = 0;
		private int _page = 0;

		public GridEX GridEX { get { return _grid; } set { _grid = value; } }
		public FitColumnsMode FitColumns { get { return _fitColumns; } set { _fitColumns = value; } }
		public bool PrintCellBackground { get { return _printCellBackground; } set { _printCellBackground = value; } }
		public bool PrintCollapsedRows { get { return _printCollapsedRows; } set { _printCollapsedRows = value; } }
		public GridEXFormatStyle PageHeaderFormatStyle { get { return _pageHeaderFormatStyle; } }
		public GridEXFormatStyle PageFooterFormatStyle { get { return _pageFooterFormatStyle; } }
		public string PageHeaderLeft { get { return _pageHeaderLeft; } set { _pageHeaderLeft = value; } }
		public string PageHeaderCenter { get { return _pageHeaderCenter; } set { _pageHeaderCenter = value; } }
		public string PageHeaderRight { get { return _pageHeaderRight; } set { _pageHeaderRight = value; } }
		public string PageFooterLeft { get { return _pageFooterLeft; } set { _pageFooterLeft = value; } }
		public string PageFooterCenter { get { return _pageFooterCenter; } set { _pageFooterCenter = value; } }
		public string PageFooterRight { get { return _pageFooterRight; } set { _pageFooterRight = value; } }

		/// <summary>
		/// The number of pages of the print under way (known from BeginPrint on).
		/// </summary>
		public int TotalPages { get { return _totalPages; } }

		private ArrayList ShownColumns()
		{
			ArrayList columns = new ArrayList();
			if (_grid == null || _grid.RootTable == null) return columns;
			foreach (GridEXColumn c in _grid.RootTable.Columns)
				if (c.Visible) columns.Add(c);
			columns.Sort(new PositionComparer());
			return columns;
		}

		private class PositionComparer : IComparer
		{
			public int Compare(object x, object y) { return ((GridEXColumn)x).Position.CompareTo(((GridEXColumn)y).Position); }
		}

		private Font BodyFont { get { return _grid != null && _grid.Font != null ? _grid.Font : Control.DefaultFont; } }

		private int RowsPerPage(Graphics g, Rectangle margins)
		{
			Font header = _pageHeaderFormatStyle.GetFont(BodyFont);
			float rowHeight = BodyFont.GetHeight(g) + 4;
			float used = header.GetHeight(g) * 2 + BodyFont.GetHeight(g) * 2 + rowHeight;
			return Math.Max(1, (int)((margins.Height - used) / rowHeight));
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			_nextRow = 0;
			_page = 0;
			int rows = _grid == null ? 0 : _grid.GetDataRows().Length;
			using (Bitmap bmp = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				Rectangle m = new Rectangle(DefaultPageSettings.Margins.Left, DefaultPageSettings.Margins.Top,
					DefaultPageSettings.Bounds.Width - DefaultPageSettings.Margins.Left - DefaultPageSettings.Margins.Right,
					DefaultPageSettings.Bounds.Height - DefaultPageSettings.Margins.Top - DefaultPageSettings.Margins.Bottom);
				int perPage = RowsPerPage(g, m);
				_totalPages = Math.Max(1, (rows + perPage - 1) / perPage);
			}
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			_page++;
			Graphics g = e.Graphics;
			Rectangle m = e.MarginBounds;
			Font font = BodyFont;
			Font headerFont = _pageHeaderFormatStyle.GetFont(font);
			float y = m.Top;

			DrawThree(g, headerFont, _pageHeaderLeft, _pageHeaderCenter, _pageHeaderRight, m, ref y);

			ArrayList columns = ShownColumns();
			GridEXRow[] rows = _grid == null ? new GridEXRow[0] : _grid.GetDataRows();
			float total = 0;
			foreach (GridEXColumn c in columns) total += c.Width;
			float scale = (_fitColumns != FitColumnsMode.NoFit || total > m.Width) && total > 0 ? m.Width / total : 1f;
			float rowHeight = font.GetHeight(g) + 4;

			using (Font bold = new Font(font, FontStyle.Bold))
			{
				float x = m.Left;
				foreach (GridEXColumn c in columns)
				{
					RectangleF cell = new RectangleF(x, y, c.Width * scale, rowHeight);
					g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
					g.DrawString(c.Caption, bold, Brushes.Black, cell);
					x += cell.Width;
				}
			}
			y += rowHeight;

			int perPage = RowsPerPage(g, m);
			int printed = 0;
			while (_nextRow < rows.Length && printed < perPage)
			{
				float x = m.Left;
				foreach (GridEXColumn c in columns)
				{
					RectangleF cell = new RectangleF(x, y, c.Width * scale, rowHeight);
					g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
					object v = rows[_nextRow].Cells[c].Value;
					string text = v == null || v == DBNull.Value ? "" : v.ToString();
					if (c.DropDown != null && v != null)
					{
						object d = c.DropDown.GetDisplayValue(v);
						if (d != null) text = d.ToString();
					}
					g.DrawString(text, font, Brushes.Black, cell);
					x += cell.Width;
				}
				y += rowHeight;
				_nextRow++;
				printed++;
			}

			float footerY = m.Bottom - font.GetHeight(g) * 2;
			DrawThree(g, font, _pageFooterLeft, _pageFooterCenter, _pageFooterRight, m, ref footerY);
			e.HasMorePages = _nextRow < rows.Length;
		}

		private static void DrawThree(Graphics g, Font font, string left, string center, string right, Rectangle m, ref float y)
		{
			float h = font.GetHeight(g) * 2;
			RectangleF area = new RectangleF(m.Left, y, m.Width, h);
			using (StringFormat sf = new StringFormat())
			{
				sf.Alignment = StringAlignment.Near;
				if (left != null && left.Length > 0) g.DrawString(left, font, Brushes.Black, area, sf);
				sf.Alignment = StringAlignment.Center;
				if (center != null && center.Length > 0) g.DrawString(center, font, Brushes.Black, area, sf);
				sf.Alignment = StringAlignment.Far;
				if (right != null && right.Length > 0) g.DrawString(right, font, Brushes.Black, area, sf);
			}
			y += h;
		}
	}
}
