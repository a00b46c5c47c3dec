/*
 * Both public entry points gather rows and hand them to the private ExportRows, which asks for a
 * file name and then calls the public ExportRows overload. That overload drives Excel through
 * automation and writes the visible root-table columns in their Position order: captions go in
 * sheet row 1 and data starts at row 2. Only the dialog path catches errors and shows a message
 * box. Callers of ExportRows(rows, file) get the exception themselves.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace etier.windows.ui.janus
{
	/// <summary>
	/// 导出：JanusDataGrid writes its shown columns and its rows (all, or the selected ones) to a
	/// spreadsheet file the user names.
	/// </summary>
	public partial class JanusDataGrid
	{
		/// <summary>
		/// 导出所有
		/// </summary>
		public void ExportToExcel()
		{
			// Without a root table there are no columns, so nothing is exported and no dialog
			// opens.
			if (this.RootTable == null)
				return;
			ExportRows(this.GetDataRows());
		}

		/// <summary>
		/// 导出选中
		/// </summary>
		public void ExportSelectedToExcel()
		{
			if (this.RootTable == null)
				return;
			ArrayList rows = new ArrayList();
			foreach (GridEXSelectedItem item in this.SelectedItems)
			{
				// Selected rows of any other RowType, such as group headers, are left out.
				if (item.GetRow().RowType == RowType.Record)
					rows.Add(item.GetRow());
			}
			ExportRows((GridEXRow[])rows.ToArray(typeof(GridEXRow)));
		}

		private void ExportRows(GridEXRow[] rows)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "Excel 文件(*.xls)|*.xls|Excel 2007 文件(*.xlsx)|*.xlsx";
			// The suggested file name is the root table's Key.
			dlg.FileName = this.RootTable.Key;
			if (dlg.ShowDialog() != DialogResult.OK)
				return;
			try
			{
				ExportRows(rows, dlg.FileName);
				MessageBox.Show("导出成功！", "提示");
			}
			catch (Exception ex)
			{
				MessageBox.Show("导出失败：" + ex.Message, "错误");
			}
		}

		/// <summary>
		/// Writes the shown columns (in their order, captions on the first line) of rows to file.
		/// </summary>
		public void ExportRows(GridEXRow[] rows, string file)
		{
			ArrayList columns = new ArrayList();
			foreach (GridEXColumn c in this.RootTable.Columns)
			{
				if (c.Visible)
					columns.Add(c);
			}
			// Sorting by Position makes the sheet's column order match the on-screen order rather
			// than the order of the Columns collection.
			columns.Sort(new ColumnPositionComparer());

			Excel.Application excel = new Excel.Application();
			Excel.Workbook book = excel.Workbooks.Add();
			Excel.Range cells = book.ActiveSheet.Cells;
			for (int i = 0; i < columns.Count; i++)
				cells[1, i + 1] = ((GridEXColumn)columns[i]).Caption;
			for (int r = 0; r < rows.Length; r++)
			{
				for (int i = 0; i < columns.Count; i++)
				{
					GridEXColumn c = (GridEXColumn)columns[i];
					object value = rows[r].Cells[c].Value;
					// For drop-down columns the displayed text is written instead of the stored
					// value; null, DBNull and lookups that return null keep the raw value.
					if (c.DropDown != null && value != null && value != DBNull.Value)
					{
						object display = c.DropDown.GetDisplayValue(value);
						if (display != null)
							value = display;
					}
					// Excel cells are 1-based and row 1 holds captions, so rows[0] goes to sheet
					// row 2.
					cells[r + 2, i + 1] = value;
				}
			}
			book.SaveAs(file);
			book.Close(false);
			excel.Quit();
		}

		private class ColumnPositionComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return ((GridEXColumn)x).Position.CompareTo(((GridEXColumn)y).Position);
			}
		}
	}
}
