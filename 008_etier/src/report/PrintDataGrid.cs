/*
 * Prints the rows of a DataGrid's DataView as a ruled table on a PrintDocument, for both
 * PrintPreview and Print. document_BeginPrint resets the row cursor and the page number, so every
 * run, preview or print, starts again at row 0. Each document_PrintPage call then draws the title,
 * a bold header row, as many rows as fit and a centred page number, and asks for another page
 * while rows remain. _nextRow is the state carried from one page to the next.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace etier.report
{
	/// <summary>
	/// Prints a DataGrid as a table: the title, the shown columns (width not 0) of its table
	/// style and the rows of its DataView, page after page.
	/// </summary>
	public class PrintDataGrid
	{
		private DataGrid _grid;
		private string _title;
		private PrintDocument _document = new PrintDocument();
		/// <summary>
		/// Index into the view of the first row not yet printed; document_PrintPage advances it and
		/// document_BeginPrint sets it back to 0.
		/// </summary>
		private int _nextRow = 0;
		private int _page = 0;

		public PrintDataGrid(DataGrid grid, string title)
		{
			_grid = grid;
			_title = title == null ? "" : title;
			_document.BeginPrint += new PrintEventHandler(document_BeginPrint);
			_document.PrintPage += new PrintPageEventHandler(document_PrintPage);
		}

		public PrintDocument Document
		{
			get { return _document; }
		}

		public void PrintPreview()
		{
			PrintPreviewDialog dlg = new PrintPreviewDialog();
			dlg.Document = _document;
			dlg.UseAntiAlias = true;
			dlg.ShowDialog(_grid);
		}

		public void Print()
		{
			_document.Print();
		}

		private DataView View
		{
			get
			{
				// Any other data source gives null, which leaves no columns and no rows to print.
				if (_grid.DataSource is DataView) return (DataView)_grid.DataSource;
				if (_grid.DataSource is DataTable) return ((DataTable)_grid.DataSource).DefaultView;
				return null;
			}
		}

		/// <summary>
		/// Each entry is { column name, header text, width as text }. With a table style, only its
		/// columns of width above 0 that exist in the table are taken; without one, every table
		/// column is taken at width 75.
		/// </summary>
		private ArrayList Columns()
		{
			ArrayList list = new ArrayList();
			DataView dv = View;
			if (dv == null) return list;
			if (_grid.TableStyles.Count > 0 && _grid.TableStyles[0].GridColumnStyles.Count > 0)
			{
				foreach (DataGridColumnStyle s in _grid.TableStyles[0].GridColumnStyles)
					if (s.Width > 0 && dv.Table.Columns.Contains(s.MappingName))
						list.Add(new string[] { s.MappingName, s.HeaderText, s.Width.ToString() });
			}
			else
			{
				foreach (DataColumn c in dv.Table.Columns)
					list.Add(new string[] { c.ColumnName, c.Caption, "75" });
			}
			return list;
		}

		private void document_BeginPrint(object sender, PrintEventArgs e)
		{
			_nextRow = 0;
			_page = 0;
		}

		private void document_PrintPage(object sender, PrintPageEventArgs e)
		{
			_page++;
			Graphics g = e.Graphics;
			Rectangle m = e.MarginBounds;
			Font font = _grid.Font;
			float y = m.Top;
			using (Font titleFont = new Font(font.FontFamily, 14f, FontStyle.Bold))
			using (StringFormat center = new StringFormat())
			{
				center.Alignment = StringAlignment.Center;
				if (_title.Length > 0)
				{
					g.DrawString(_title, titleFont, Brushes.Black, new RectangleF(m.Left, y, m.Width, titleFont.GetHeight(g) + 4), center);
					y += titleFont.GetHeight(g) + 8;
				}
			}

			ArrayList columns = Columns();
			float total = 0;
			foreach (string[] c in columns) total += float.Parse(c[2]);
			// Columns shrink in proportion only when the table is too wide: widths totalling 900
			// in a 650 wide margin give a scale of 650/900, about 0.72. Narrower tables keep their
			// widths and are not stretched.
			float scale = total > m.Width ? m.Width / total : 1f;
			float rowHeight = font.GetHeight(g) + 4;

			using (Font bold = new Font(font, FontStyle.Bold))
			{
				float x = m.Left;
				foreach (string[] c in columns)
				{
					RectangleF cell = new RectangleF(x, y, float.Parse(c[2]) * scale, rowHeight);
					g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
					g.DrawString(c[1], bold, Brushes.Black, cell);
					x += cell.Width;
				}
			}
			y += rowHeight;

			DataView dv = View;
			int rows = dv == null ? 0 : dv.Count;
			// Two row heights are kept free above the bottom margin, and the page number is drawn
			// in the lowest of them.
			float bottom = m.Bottom - rowHeight * 2;
			while (_nextRow < rows && y + rowHeight <= bottom)
			{
				float x = m.Left;
				foreach (string[] c in columns)
				{
					RectangleF cell = new RectangleF(x, y, float.Parse(c[2]) * scale, rowHeight);
					g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
					g.DrawString(dv[_nextRow][c[0]].ToString(), font, Brushes.Black, cell);
					x += cell.Width;
				}
				y += rowHeight;
				_nextRow++;
			}
			using (StringFormat center = new StringFormat())
			{
				center.Alignment = StringAlignment.Center;
				g.DrawString("第 " + _page + " 页", font, Brushes.Black, new RectangleF(m.Left, m.Bottom - rowHeight, m.Width, rowHeight), center);
			}
			e.HasMorePages = _nextRow < rows;
		}
	}
}
