using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace etier.windows.ui
{
	/// <summary>
	/// eTierDataGrid: the table style built when data is bound, the right-button menu and the
	/// export of the rows.
	/// </summary>
	public partial class eTierDataGrid
	{
		/// <summary>
		/// When data is bound: one column style per data column (its caption as header) unless
		/// the caller gave a style for the table, then the stored column settings of the user.
		/// </summary>
		private void eTierDataGrid_DataSourceChanged(object sender, EventArgs e)
		{
			DataView dv = null;
			if (this.DataSource is DataView)
				dv = (DataView)this.DataSource;
			else if (this.DataSource is DataTable)
				dv = ((DataTable)this.DataSource).DefaultView;
			if (dv == null)
			{
				count = 0;
				return;
			}

			dv.ListChanged -= new System.ComponentModel.ListChangedEventHandler(dv_ListChanged);
			dv.ListChanged += new System.ComponentModel.ListChangedEventHandler(dv_ListChanged);
			count = dv.Count;
			CaptionText = "共" + count + "条记录";
			// Bound again to the same list (TakeUpList), the grid keeps the columns the screen shows.
			if (takingUpList)
				return;

			string tablename = dv.Table.TableName;
			if (tableStyle == null || tableStyle.MappingName != tablename || tableStyle.GridColumnStyles.Count == 0)
			{
				if (TableStyles.Count > 0 && TableStyles[0].MappingName == tablename && TableStyles[0].GridColumnStyles.Count > 0)
				{
					tableStyle = TableStyles[0];
				}
				else
				{
					tableStyle = new DataGridTableStyle();
					tableStyle.MappingName = tablename;
					foreach (DataColumn dc in dv.Table.Columns)
					{
						DataGridTextBoxColumn style = new DataGridTextBoxColumn();
						style.MappingName = dc.ColumnName;
						style.HeaderText = dc.Caption;
						style.Width = 75;
						style.ReadOnly = dc.ReadOnly;
						tableStyle.GridColumnStyles.Add(style);
					}
					TableStyles.Clear();
					TableStyles.Add(tableStyle);
				}
				SetDataGridTableStyle();
			}

			visiblebi.TABLENAME = tablename;
			visiblebi.COLUMNNUM = tableStyle.GridColumnStyles.Count;
			visiblebi.USERID = etier.util.system.AppGlobalParams.loginBI != null ? etier.util.system.AppGlobalParams.loginBI.Userid : "";
			visiblebi.Load();
			visiblebi.DEFAULTWIDTH = defaultWidth;
			InitSelectColumnForm();
		}

		/// <summary>
		/// Mono's DataGrid starts editing the current cell on Enter even when the list has no
		/// row to edit (a read-only grid bound to an empty list): GetCellBounds throws. Such a
		/// grid is entered without an edit.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			try
			{
				base.OnEnter(e);
			}
			catch (IndexOutOfRangeException)
			{
				if (ListManager == null || ListManager.Count > 0)
					throw;
				CancelEditing();
			}
		}

		/// <summary>
		/// A click on a cell selects its row as well, so the screens that act on the selected rows
		/// (IsSelected) act on the row clicked. A grid that stopped following its list takes it up first.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (IsCurrentCellStuck())
				TakeUpList();
			base.OnMouseDown(e);
			HitTestInfo hit = HitTest(e.X, e.Y);
			if (e.Button == MouseButtons.Left && hit.Type == HitTestType.Cell && ListManager != null && hit.Row < ListManager.Count)
				Select(hit.Row);
		}

		/// <summary>
		/// The data shown. Mono's DataGrid keeps the selected row numbers when another list is
		/// bound and fails on them once that list is shorter: the selection is cleared first.
		/// </summary>
		public new object DataSource
		{
			get { return base.DataSource; }
			set
			{
				ResetSelection();
				base.DataSource = value;
			}
		}

		/// <summary>
		/// Mono's DataGrid ends the list's edit on Leave without asking whether it is bound: a grid
		/// with no data source (e.g. an emptied log grid) throws there once it had the focus.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			try
			{
				base.OnLeave(e);
			}
			catch (NullReferenceException)
			{
				if (ListManager != null)
					throw;
			}
		}

		/// <summary>
		/// The right button opens the caller's menu followed by the grid's own.
		/// </summary>
		private void dataGrid_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
				return;
			defaultMenuPosition = new Point(e.X, e.Y);
			if (defaultMenu == null)
				InitDefaultMenu();
			ContextMenu menu = new ContextMenu();
			if (contextMenu != null && contextMenu.MenuItems.Count > 0)
			{
				menu.MergeMenu(contextMenu);
				menu.MenuItems.Add("-");
			}
			menu.MergeMenu(defaultMenu);
			menu.Show(this, defaultMenuPosition);
		}

		/// <summary>
		/// Writes the shown columns (width not 0) of every row to a spreadsheet file the user names.
		/// </summary>
		public void ExportAllToExcel()
		{
			DataView dv = null;
			if (this.DataSource is DataView)
				dv = (DataView)this.DataSource;
			else if (this.DataSource is DataTable)
				dv = ((DataTable)this.DataSource).DefaultView;
			if (dv == null || tableStyle == null)
				return;

			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "Excel 文件(*.xls)|*.xls|Excel 2007 文件(*.xlsx)|*.xlsx";
			dlg.FileName = reporttitle != null && reporttitle.Length > 0 ? reporttitle : dv.Table.TableName;
			if (dlg.ShowDialog() != DialogResult.OK)
				return;
			try
			{
				ExportToFile(dv, dlg.FileName);
				MessageBox.Show("导出成功！", "提示");
			}
			catch (Exception ex)
			{
				MessageBox.Show("导出失败：" + ex.Message, "错误");
			}
		}

		/// <summary>
		/// Writes the shown columns of dv (headers on the first line) to file.
		/// </summary>
		public void ExportToFile(DataView dv, string file)
		{
			ArrayList styles = new ArrayList();
			foreach (DataGridColumnStyle style in tableStyle.GridColumnStyles)
			{
				if (style.Width > 0 && dv.Table.Columns.Contains(style.MappingName))
					styles.Add(style);
			}
			Excel.Application excel = new Excel.Application();
			Excel.Workbook book = excel.Workbooks.Add();
			Excel.Range cells = book.ActiveSheet.Cells;
			for (int i = 0; i < styles.Count; i++)
				cells[1, i + 1] = ((DataGridColumnStyle)styles[i]).HeaderText;
			for (int r = 0; r < dv.Count; r++)
			{
				for (int i = 0; i < styles.Count; i++)
					cells[r + 2, i + 1] = dv[r][((DataGridColumnStyle)styles[i]).MappingName];
			}
			book.SaveAs(file);
			book.Close(false);
			excel.Quit();
		}
	}
}
