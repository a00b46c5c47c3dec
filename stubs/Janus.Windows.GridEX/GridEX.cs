// Stand-in for the Janus GridEX grid assembly (Janus.Windows.GridEX): the grid control, a working grid on the WinForms DataGridView.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
	/// <summary>
	/// A data grid bound to a DataView/DataTable. RetrieveStructure builds RootTable (one column
	/// per data column); the rows come from the data source.
	/// </summary>
	public partial class GridEX : DataGridView
	{
		private object _dataSource = null;
		private GridEXTable _rootTable = null;
		private GridEXDropDownCollection _dropDowns;
		private GridEXSelectedItemCollection _selectedItems;
		private GridEXFormatStyle _alternatingRowFormatStyle = new GridEXFormatStyle();
		private GridEXFormatStyle _headerFormatStyle = new GridEXFormatStyle();
		/// <summary>
		/// This stub only holds the group-by box, group row, card header, row and selected styles:
		/// nothing reads them, so their colours change nothing on screen, whereas GridEX draws with
		/// them.
		/// </summary>
		private GridEXFormatStyle _groupByBoxFormatStyle = new GridEXFormatStyle();
		private GridEXFormatStyle _groupByBoxInfoFormatStyle = new GridEXFormatStyle();
		private GridEXFormatStyle _groupRowFormatStyle = new GridEXFormatStyle();
		private GridEXFormatStyle _cardColumnHeaderFormatStyle = new GridEXFormatStyle();
		private GridEXFormatStyle _rowFormatStyle = new GridEXFormatStyle();
		private GridEXFormatStyle _selectedFormatStyle = new GridEXFormatStyle();
		private bool _alternatingColors = false;
		private BorderStyle _borderStyle = BorderStyle.Default;
		private SelectionMode _selectionMode = SelectionMode.SingleSelection;
		private InheritableBoolean _rowHeaders = InheritableBoolean.Default;
		private NewRowPosition _newRowPosition = NewRowPosition.BottomRow;
		private ThemedArea _themedAreas = ThemedArea.Default;
		private View _view = View.Table;
		private string _groupByBoxInfoText = "";
		private string _recordNavigatorText = "";
		private bool _recordNavigator = false;
		private bool _emptyRows = false;
		private bool _groupByBoxVisible = false;
		private int _frozenColumns = 0;
		private bool _raisingEvents = true;
		private bool _allowEdit = true;

		public event SizingColumnEventHandler SizingColumn;
		public event ColumnActionEventHandler ColumnMoved;
		public event GroupsChangedEventHandler GroupsChanged;
		public event UpdatingCellEventHandler UpdatingCell;
		public event ColumnActionEventHandler ColumnButtonClick;
		public event EventHandler SelectionChanged2;

		public GridEX()
		{
			_dropDowns = new GridEXDropDownCollection(this);
			_selectedItems = new GridEXSelectedItemCollection(this);
			this.AutoGenerateColumns = false;
			this.AllowUserToOrderColumns = true;
			this.AllowUserToAddRows = false;
			this.AllowUserToDeleteRows = false;
			this.base_SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.MultiSelect = false;
			this.ReadOnly = false;
			this.BackgroundColor = SystemColors.Window;
			// Only the alternating-row and header styles are wired to the grid's look; their
			// changes reach the DataGridView's default cell styles through Style_Changed.
			_alternatingRowFormatStyle.Changed += new EventHandler(Style_Changed);
			_headerFormatStyle.Changed += new EventHandler(Style_Changed);
		}

		private DataGridViewSelectionMode base_SelectionMode
		{
			set { base.SelectionMode = value; }
		}

		#region 数据源与结构
		/// <summary>
		/// The data (a DataView, DataTable or DataSet); RetrieveStructure builds the columns.
		/// </summary>
		public new object DataSource
		{
			get { return _dataSource; }
			set
			{
				_dataSource = value;
				base.DataSource = ToBindable(value);
			}
		}

		public GridEXTable RootTable
		{
			get { return _rootTable; }
			set { _rootTable = value; }
		}

		public GridEXDropDownCollection DropDowns { get { return _dropDowns; } }

		private static object ToBindable(object value)
		{
			DataSet ds = value as DataSet;
			if (ds != null && ds.Tables.Count > 0)
				return ds.Tables[0].DefaultView;
			return value;
		}

		internal static DataTable TableOf(object source)
		{
			if (source is DataView) return ((DataView)source).Table;
			if (source is DataTable) return (DataTable)source;
			if (source is DataSet && ((DataSet)source).Tables.Count > 0) return ((DataSet)source).Tables[0];
			return null;
		}

		public void RetrieveStructure()
		{
			RetrieveStructure(false);
		}

		/// <summary>
		/// Builds RootTable from the data source: one column per data column, keyed by its name,
		/// captioned by its caption.
		/// </summary>
		public void RetrieveStructure(bool bChild)
		{
			BuildStructure(_dataSource);
			if (_dataSource != null)
			{
				base.DataSource = null;
				base.DataSource = ToBindable(_dataSource);
			}
		}

		private void BuildStructure(object source)
		{
			_raisingEvents = false;
			try
			{
				if (_rootTable != null)
					_rootTable.Columns.Clear();
				this.Columns.Clear();
				_rootTable = new GridEXTable(this);
				DataTable table = TableOf(source);
				if (table == null) return;
				_rootTable.Key = table.TableName;
				foreach (DataColumn dc in table.Columns)
					_rootTable.Columns.Add(dc.ColumnName, dc.DataType, dc.Caption);
			}
			finally
			{
				_raisingEvents = true;
			}
		}
		#endregion

		#region 行与值
		/// <summary>
		/// The index of the current row; -1 where there is none.
		/// </summary>
		public int Row
		{
			get { return CurrentCell == null ? (Rows.Count > 0 && SelectedRows.Count > 0 ? SelectedRows[0].Index : -1) : CurrentCell.RowIndex; }
			set { MoveTo(value); }
		}

		public void MoveTo(int rowIndex)
		{
			if (rowIndex < 0 || rowIndex >= Rows.Count) return;
			int col = FirstVisibleColumn();
			if (col < 0) return;
			CurrentCell = Rows[rowIndex].Cells[col];
		}

		public void MoveFirst() { MoveTo(0); }
		public void MoveLast() { MoveTo(Rows.Count - 1); }
		public void MoveNext() { MoveTo(Row + 1); }
		public void MovePrevious() { MoveTo(Row - 1); }

		/// <summary>The visible column first on screen; -1 where there is none (Mono's Columns.GetFirstColumn gives none).</summary>
		private int FirstVisibleColumn()
		{
			int first = -1;
			foreach (DataGridViewColumn c in Columns)
				if (c.Visible && (first < 0 || c.DisplayIndex < Columns[first].DisplayIndex)) first = c.Index;
			return first;
		}

		public new int RowCount { get { return Rows.Count; } }

		public GridEXRow GetRow()
		{
			return new GridEXRow(this, Row);
		}

		public GridEXRow GetRow(int rowIndex)
		{
			return new GridEXRow(this, rowIndex);
		}

		public GridEXRow[] GetRows()
		{
			GridEXRow[] rows = new GridEXRow[Rows.Count];
			for (int i = 0; i < rows.Length; i++)
				rows[i] = new GridEXRow(this, i);
			return rows;
		}

		public GridEXRow[] GetDataRows()
		{
			ArrayList list = new ArrayList();
			foreach (DataGridViewRow r in Rows)
				if (!r.IsNewRow) list.Add(new GridEXRow(this, r.Index));
			return (GridEXRow[])list.ToArray(typeof(GridEXRow));
		}

		/// <summary>
		/// The value of column (by index) in the current row.
		/// </summary>
		public object GetValue(int column)
		{
			if (_rootTable == null || column < 0 || column >= _rootTable.Columns.Count) return null;
			return GetCellValue(Row, _rootTable.Columns[column]);
		}

		public object GetValue(string column)
		{
			if (_rootTable == null || _rootTable.Columns[column] == null) return null;
			return GetCellValue(Row, _rootTable.Columns[column]);
		}

		public object GetValue(GridEXColumn column)
		{
			return GetCellValue(Row, column);
		}

		public void SetValue(string column, object value)
		{
			if (_rootTable == null || _rootTable.Columns[column] == null) return;
			SetCellValue(Row, _rootTable.Columns[column], value);
		}

		public void SetValue(int column, object value)
		{
			if (_rootTable == null || column < 0 || column >= _rootTable.Columns.Count) return;
			SetCellValue(Row, _rootTable.Columns[column], value);
		}

		internal object GetCellValue(int rowIndex, GridEXColumn column)
		{
			if (column == null || rowIndex < 0 || rowIndex >= Rows.Count) return null;
			DataRowView drv = Rows[rowIndex].DataBoundItem as DataRowView;
			if (drv != null && drv.DataView.Table.Columns.Contains(column.Key))
				return drv[column.Key];
			return Rows[rowIndex].Cells[column.ViewColumn.Index].Value;
		}

		internal void SetCellValue(int rowIndex, GridEXColumn column, object value)
		{
			if (column == null || rowIndex < 0 || rowIndex >= Rows.Count) return;
			DataRowView drv = Rows[rowIndex].DataBoundItem as DataRowView;
			if (drv != null && drv.DataView.Table.Columns.Contains(column.Key))
			{
				drv[column.Key] = value == null ? DBNull.Value : value;
				InvalidateRow(rowIndex);
				return;
			}
			Rows[rowIndex].Cells[column.ViewColumn.Index].Value = value;
		}

		public GridEXSelectedItemCollection SelectedItems { get { return _selectedItems; } }

		public GridEXColumn CurrentColumn
		{
			get
			{
				if (CurrentCell == null || _rootTable == null) return null;
				return _rootTable.Columns.FromView(Columns[CurrentCell.ColumnIndex]);
			}
		}

		/// <summary>
		/// Looks for a row whose column meets the condition, from startRow on (-1: the first)
		/// going down (direction 1) or up (-1), and makes it current.
		/// </summary>
		public bool Find(GridEXColumn column, ConditionOperator conditionOperator, object value, int startRow, int direction)
		{
			if (column == null || Rows.Count == 0) return false;
			int step = direction < 0 ? -1 : 1;
			int i = startRow < 0 ? (step > 0 ? 0 : Rows.Count - 1) : startRow;
			for (; i >= 0 && i < Rows.Count; i += step)
			{
				object v = GetCellValue(i, column);
				if (Matches(v, conditionOperator, value))
				{
					MoveTo(i);
					return true;
				}
			}
			return false;
		}

		private static bool Matches(object v, ConditionOperator op, object value)
		{
			string a = v == null || v == DBNull.Value ? "" : v.ToString();
			string b = value == null || value == DBNull.Value ? "" : value.ToString();
			switch (op)
			{
				case ConditionOperator.Equal: return a == b;
				case ConditionOperator.NotEqual: return a != b;
				case ConditionOperator.Contains: return a.IndexOf(b) >= 0;
				case ConditionOperator.BeginsWith: return a.StartsWith(b);
				case ConditionOperator.EndsWith: return a.EndsWith(b);
				case ConditionOperator.IsEmpty: return a.Length == 0;
				case ConditionOperator.NotIsEmpty: return a.Length > 0;
			}
			int c = Compare(a, b);
			switch (op)
			{
				case ConditionOperator.GreaterThan: return c > 0;
				case ConditionOperator.GreaterThanOrEqualTo: return c >= 0;
				case ConditionOperator.LessThan: return c < 0;
				case ConditionOperator.LessThanOrEqualTo: return c <= 0;
			}
			return false;
		}

		private static int Compare(string a, string b)
		{
			decimal da, db;
			if (decimal.TryParse(a, out da) && decimal.TryParse(b, out db)) return da.CompareTo(db);
			return string.Compare(a, b);
		}

		/// <summary>
		/// Ends the edit in progress and writes it to the data source.
		/// </summary>
		public void UpdateData()
		{
			if (IsCurrentCellInEditMode)
				EndEdit();
			if (BindingContext != null && base.DataSource != null)
			{
				try { BindingContext[base.DataSource].EndCurrentEdit(); }
				catch { }
			}
		}

		public void Refetch()
		{
			// Refetch only repaints the grid in this stub, whereas GridEX reads the rows again
			// from its data source.
			Refresh();
		}
		#endregion

		#region 分组与视图
		/// <summary>
		/// View is only stored here, and the four collapse and expand methods below have empty
		/// bodies. Rows are therefore never grouped, and the grid always shows a plain table,
		/// whereas GridEX groups rows and switches to card views as these members ask.
		/// </summary>
		public View View { get { return _view; } set { _view = value; } }
		public void CollapseGroups() { }
		public void ExpandGroups() { }
		public void CollapseCards() { }
		public void ExpandCards() { }

		public int FrozenColumns
		{
			get { return _frozenColumns; }
			set
			{
				_frozenColumns = value;
				ArrayList byPosition = new ArrayList();
				foreach (DataGridViewColumn c in Columns) byPosition.Add(c);
				byPosition.Sort(new DisplayIndexComparer());
				int shown = 0;
				foreach (DataGridViewColumn c in byPosition)
				{
					bool frozen = shown < value;
					if (c.Visible) shown++;
					c.Frozen = frozen && c.Visible;
				}
			}
		}

		private class DisplayIndexComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return ((DataGridViewColumn)x).DisplayIndex.CompareTo(((DataGridViewColumn)y).DisplayIndex);
			}
		}
		#endregion

		#region 外观
		public bool AlternatingColors
		{
			get { return _alternatingColors; }
			set { _alternatingColors = value; Style_Changed(null, null); }
		}
		public GridEXFormatStyle AlternatingRowFormatStyle { get { return _alternatingRowFormatStyle; } }
		public GridEXFormatStyle HeaderFormatStyle { get { return _headerFormatStyle; } }
		public GridEXFormatStyle GroupByBoxFormatStyle { get { return _groupByBoxFormatStyle; } }
		public GridEXFormatStyle GroupByBoxInfoFormatStyle { get { return _groupByBoxInfoFormatStyle; } }
		public GridEXFormatStyle GroupRowFormatStyle { get { return _groupRowFormatStyle; } }
		public GridEXFormatStyle CardColumnHeaderFormatStyle { get { return _cardColumnHeaderFormatStyle; } }
		public GridEXFormatStyle RowFormatStyle { get { return _rowFormatStyle; } }
		public GridEXFormatStyle SelectedFormatStyle { get { return _selectedFormatStyle; } }
		/// <summary>
		/// GroupByBoxInfoText, GroupByBoxVisible, RecordNavigator, EmptyRows, NewRowPosition and
		/// ThemedAreas are only stored in this stub, so none of them changes what is shown, whereas
		/// GridEX shows the group-by box, record navigator, empty rows, new row and themed areas as
		/// they say.
		/// </summary>
		public string GroupByBoxInfoText { get { return _groupByBoxInfoText; } set { _groupByBoxInfoText = value; } }
		public bool GroupByBoxVisible { get { return _groupByBoxVisible; } set { _groupByBoxVisible = value; } }
		public string RecordNavigatorText { get { return _recordNavigatorText; } set { _recordNavigatorText = value; } }
		public bool RecordNavigator { get { return _recordNavigator; } set { _recordNavigator = value; } }
		public bool EmptyRows { get { return _emptyRows; } set { _emptyRows = value; } }
		public NewRowPosition NewRowPosition { get { return _newRowPosition; } set { _newRowPosition = value; } }
		public ThemedArea ThemedAreas { get { return _themedAreas; } set { _themedAreas = value; } }

		public Color GridLineColor
		{
			get { return GridColor; }
			set { GridColor = value; }
		}

		public new BorderStyle BorderStyle
		{
			get { return _borderStyle; }
			set
			{
				_borderStyle = value;
				base.BorderStyle = value == BorderStyle.None ? System.Windows.Forms.BorderStyle.None
					: (value == BorderStyle.Sunken || value == BorderStyle.SunkenLight ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle);
			}
		}

		public new SelectionMode SelectionMode
		{
			get { return _selectionMode; }
			set
			{
				_selectionMode = value;
				MultiSelect = value != SelectionMode.SingleSelection;
			}
		}

		public InheritableBoolean RowHeaders
		{
			get { return _rowHeaders; }
			set { _rowHeaders = value; RowHeadersVisible = value != InheritableBoolean.False; }
		}

		public InheritableBoolean AllowEdit
		{
			// In this stub AllowEdit reads back only True or False: a Default value is kept as
			// editable and returns True, whereas GridEX returns the value as it was set.
			get { return _allowEdit ? InheritableBoolean.True : InheritableBoolean.False; }
			set { _allowEdit = value != InheritableBoolean.False; ReadOnly = !_allowEdit; }
		}

		private void Style_Changed(object sender, EventArgs e)
		{
			AlternatingRowsDefaultCellStyle.BackColor = _alternatingColors ? _alternatingRowFormatStyle.BackColor : Color.Empty;
			if (_headerFormatStyle.BackColor != Color.Empty)
				ColumnHeadersDefaultCellStyle.BackColor = _headerFormatStyle.BackColor;
			if (_headerFormatStyle.ForeColor != Color.Empty)
				ColumnHeadersDefaultCellStyle.ForeColor = _headerFormatStyle.ForeColor;
			if (_headerFormatStyle.Font != null)
				ColumnHeadersDefaultCellStyle.Font = _headerFormatStyle.Font;
		}
		#endregion

		#region 事件
		protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
		{
			base.OnColumnWidthChanged(e);
			if (!_raisingEvents || _rootTable == null || SizingColumn == null) return;
			GridEXColumn column = _rootTable.Columns.FromView(e.Column);
			if (column != null)
				SizingColumn(this, new SizingColumnEventArgs(column, e.Column.Width));
		}

		protected override void OnColumnDisplayIndexChanged(DataGridViewColumnEventArgs e)
		{
			base.OnColumnDisplayIndexChanged(e);
			if (!_raisingEvents || _rootTable == null || ColumnMoved == null) return;
			GridEXColumn column = _rootTable.Columns.FromView(e.Column);
			if (column != null)
				ColumnMoved(this, new ColumnActionEventArgs(column));
		}

		protected virtual void OnGroupsChanged(GroupsChangedEventArgs e)
		{
			if (GroupsChanged != null)
				GroupsChanged(this, e);
		}

		/// <summary>
		/// The edited text goes through UpdatingCell, which may change it or cancel the edit.
		/// </summary>
		protected override void OnCellParsing(DataGridViewCellParsingEventArgs e)
		{
			base.OnCellParsing(e);
			if (UpdatingCell == null || _rootTable == null || e.RowIndex < 0) return;
			GridEXColumn column = _rootTable.Columns.FromView(Columns[e.ColumnIndex]);
			if (column == null) return;
			object initial = Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
			UpdatingCellEventArgs args = new UpdatingCellEventArgs(column, initial, e.Value);
			UpdatingCell(this, args);
			e.Value = args.Cancel ? initial : ConvertTo(args.Value, e.DesiredType);
			e.ParsingApplied = true;
		}

		private static object ConvertTo(object value, Type type)
		{
			if (value == null || type == null || type.IsInstanceOfType(value)) return value;
			if (value.ToString().Length == 0) return DBNull.Value;
			try { return Convert.ChangeType(value, type); }
			catch { return value; }
		}

		/// <summary>
		/// A column with a DropDown shows the DisplayMember of the row whose ValueMember is the value; the cells of a row that
		/// meets a format condition of RootTable get its colours.
		/// </summary>
		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			base.OnCellFormatting(e);
			if (_rootTable != null && e.RowIndex >= 0)
				foreach (GridEXFormatCondition condition in _rootTable.FormatConditions)
					if (condition.Matches(GetCellValue(e.RowIndex, condition.Column)))
					{
						if (condition.FormatStyle.BackColor != Color.Empty) e.CellStyle.BackColor = condition.FormatStyle.BackColor;
						if (condition.FormatStyle.ForeColor != Color.Empty) e.CellStyle.ForeColor = condition.FormatStyle.ForeColor;
					}
			if (_rootTable == null || e.ColumnIndex < 0 || e.Value == null) return;
			GridEXColumn column = _rootTable.Columns.FromView(Columns[e.ColumnIndex]);
			if (column == null || column.DropDown == null) return;
			object display = column.DropDown.GetDisplayValue(e.Value);
			if (display != null)
			{
				e.Value = display.ToString();
				e.FormattingApplied = true;
			}
		}

		/// <summary>
		/// The row being edited is written to the data source when the grid loses the focus (a box checked in the
		/// grid, then a button of the form pressed, as in 下载消费用户's 上传选中用户). A value typed into the new row, made a record by
		/// OnCellValidating, ends the new row's edit at once, before the button's work reloads the list (报表配置's 保存).
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			UpdateData();
			if (_newRecordMade) CancelEdit();
			base.OnLeave(e);
		}

		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			if (SelectionChanged2 != null) SelectionChanged2(this, e);
		}

		protected override void OnCellContentClick(DataGridViewCellEventArgs e)
		{
			base.OnCellContentClick(e);
			if (ColumnButtonClick == null || _rootTable == null || e.ColumnIndex < 0) return;
			GridEXColumn column = _rootTable.Columns.FromView(Columns[e.ColumnIndex]);
			if (column != null) ColumnButtonClick(this, new ColumnActionEventArgs(column));
		}

		/// <summary>
		/// A data error of the grid is not shown as a dialog; the edit is kept back.
		/// </summary>
		protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
		{
			base.OnDataError(false, e);
		}
		#endregion
	}
}
