// Stand-in for the Janus GridEX grid assembly (Janus.Windows.GridEX): further members 016's screens call,
// written from those callers (row formatting, value lists, format conditions, column sets, edit settings).
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
	public delegate void RowLoadEventHandler(object sender, RowLoadEventArgs e);

	public partial class RowLoadEventArgs : EventArgs
	{
		private GridEXRow _row;

		public RowLoadEventArgs(GridEXRow row)
		{
			_row = row;
		}

		public GridEXRow Row
		{
			get { return _row; }
		}
	}

	/// <summary>The look of the grid's buttons and editors.</summary>
	public partial class GridEXControlStyle
	{
		private ButtonAppearance _buttonAppearance = ButtonAppearance.Regular;

		public ButtonAppearance ButtonAppearance
		{
			get { return _buttonAppearance; }
			set { _buttonAppearance = value; }
		}
	}

	public partial class GridEX
	{
		private GridEXControlStyle _controlStyle = new GridEXControlStyle();
		private GridEXControlStyle _editorsControlStyle = new GridEXControlStyle();
		private InheritableBoolean _allowDelete = InheritableBoolean.False;
		private InheritableBoolean _allowAddNew = InheritableBoolean.False;
		private InheritableBoolean _totalRow = InheritableBoolean.False;
		private InheritableBoolean _hideColumnsWhenGrouped = InheritableBoolean.Default;
		private GroupTotals _groupTotals = GroupTotals.Default;
		private GroupMode _groupMode = GroupMode.Default;
		private EnterKeyBehavior _enterKeyBehavior = EnterKeyBehavior.None;
		private TabKeyBehavior _tabKeyBehavior = TabKeyBehavior.NextControl;
		private bool _acceptsEscape = true;
		private int _cardWidth = 0;
		private ImageList _externalImageList = null;

		/// <summary>Raised before a row is painted, so the caller can set its captions and styles.</summary>
		public event RowLoadEventHandler FormattingRow;

		protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
		{
			if (FormattingRow != null && e.RowIndex >= 0)
			{
				FormattingRow(this, new RowLoadEventArgs(new GridEXRow(this, e.RowIndex)));
			}
			base.OnRowPrePaint(e);
		}

		public GridEXControlStyle ControlStyle { get { return _controlStyle; } }
		public GridEXControlStyle EditorsControlStyle { get { return _editorsControlStyle; } }

		public InheritableBoolean AllowDelete
		{
			get { return _allowDelete; }
			set { _allowDelete = value; AllowUserToDeleteRows = value == InheritableBoolean.True; }
		}

		public InheritableBoolean AllowAddNew
		{
			get { return _allowAddNew; }
			set { _allowAddNew = value; AllowUserToAddRows = value == InheritableBoolean.True && !ReadOnly; }
		}

		/// <summary>
		/// Mono's grid calls this on entering the new row; its base adds a pending record to the DataView that the grid loses,
		/// with its current row, when a cell edit ends. On a DataView no record is added here (the current cell, moved off the new
		/// row as no record stands at its position, goes back to it): OnCellValidating adds it with the first value typed.
		/// </summary>
		protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
		{
			if (!(base.DataSource is DataView))
				base.OnUserAddedRow(e);
			else if (!_enteringNewRow && CurrentCell != null && NewRowIndex >= 0)
			{
				_enteringNewRow = true;
				try { CurrentCell = Rows[NewRowIndex].Cells[CurrentCell.ColumnIndex]; }
				finally { _enteringNewRow = false; }
			}
		}

		private bool _enteringNewRow = false;

		/// <summary>
		/// A value typed into the new row of a DataView makes a record of the table (with the columns' DefaultValue), which the
		/// grid shows above the new row; the edit of the new row is then dropped and the record's row made current, at the
		/// column the user went to (the next column, as Tab goes). A click on a cell makes the cell then standing at that point
		/// current: under the record, on the new row, the next record is begun there; on another row, that row's cell is edited.
		/// </summary>
		protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
		{
			base.OnCellValidating(e);
			DataView view = base.DataSource as DataView;
			if (e.Cancel || view == null || !IsCurrentCellInEditMode || e.RowIndex < 0 || !Rows[e.RowIndex].IsNewRow) return;
			e.Cancel = true;
			if (_newRecordMade) return;
			_newRecordMade = true;
			DataRow row = view.Table.NewRow();
			if (RootTable != null)
				foreach (GridEXColumn column in RootTable.Columns)
					if (column.DefaultValue != null && view.Table.Columns.Contains(column.Key)) row[column.Key] = column.DefaultValue;
			string key = Columns[e.ColumnIndex].DataPropertyName;
			if (view.Table.Columns.Contains(key)) row[key] = ConvertTo(e.FormattedValue, view.Table.Columns[key].DataType);
			view.Table.Rows.Add(row);
			int col = e.ColumnIndex;
			foreach (DataGridViewColumn c in Columns)
				if (c.Visible && c.DisplayIndex > Columns[e.ColumnIndex].DisplayIndex && (col == e.ColumnIndex || c.DisplayIndex < Columns[col].DisplayIndex)) col = c.Index;
			Point? at = _clickedAt;
			BeginInvoke(new MethodInvoker(delegate
			{
				_newRecordMade = false;
				CancelEdit();
				HitTestInfo hit = at.HasValue ? HitTest(at.Value.X, at.Value.Y) : HitTestInfo.Nowhere;
				if (hit.Type == DataGridViewHitTestType.Cell) CurrentCell = Rows[hit.RowIndex].Cells[hit.ColumnIndex];
				else if (NewRowIndex > 0) CurrentCell = Rows[NewRowIndex - 1].Cells[col];
				Focus();
			}));
		}

		private bool _newRecordMade = false;

		/// <summary>Tab out of a value typed into the new row of a DataView ends the edit, so OnCellValidating makes its record.</summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if ((keyData & Keys.KeyCode) == Keys.Tab && IsCurrentCellInEditMode && CurrentCell != null && Rows[CurrentCell.RowIndex].IsNewRow && base.DataSource is DataView)
			{
				EndEdit();
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}

		/// <summary>The point clicked, while the click moves the current cell (null: moved otherwise).</summary>
		private Point? _clickedAt = null;

		/// <summary>
		/// A click on a row header makes its row current, as a click on a cell does (Mono's grid only selects the row). Ctrl+click adds
		/// the row to the rows selected, or takes it out (Mono's grid, moving the current row, keeps that row alone and then switches it).
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			HitTestInfo hit = HitTest(e.X, e.Y);
			bool adding = MultiSelect && (ModifierKeys & Keys.Control) == Keys.Control && hit.RowIndex >= 0;
			ArrayList chosen = new ArrayList(SelectedRows);
			_clickedAt = e.Location;
			if (hit.Type == DataGridViewHitTestType.RowHeader && FirstVisibleColumn() >= 0)
				SetCurrentCellAddressCore(FirstVisibleColumn(), hit.RowIndex, false, true, true);
			try { base.OnMouseDown(e); }
			finally { _clickedAt = null; }
			if (!adding) return;
			foreach (DataGridViewRow r in chosen) r.Selected = r.Index != hit.RowIndex;
			if (!chosen.Contains(Rows[hit.RowIndex])) Rows[hit.RowIndex].Selected = true;
		}
		private DataView _boundView = null;

		protected override void OnDataSourceChanged(EventArgs e)
		{
			base.OnDataSourceChanged(e);
			if (_boundView != null) _boundView.ListChanged -= BoundView_ListChanged;
			_boundView = base.DataSource as DataView;
			if (_boundView != null) _boundView.ListChanged += BoundView_ListChanged;
		}

		/// <summary>
		/// Mono's DataView reports a record added through AddNew twice (at AddNew and at EndEdit) and the grid adds a row each
		/// time: when rows are left over, they are rebuilt from the data source.
		/// </summary>
		private void BoundView_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemAdded && IsHandleCreated)
				BeginInvoke(new MethodInvoker(RefreshRows));
		}

		private void RefreshRows()
		{
			if (_boundView != null && BindingContext != null && Rows.Count > _boundView.Count + (AllowUserToAddRows ? 1 : 0))
				((CurrencyManager)BindingContext[base.DataSource]).Refresh();
		}

		/// <summary>Whether a total row is wanted under the records (the column totals of AggregateFunction).</summary>
		public InheritableBoolean TotalRow { get { return _totalRow; } set { _totalRow = value; } }
		public InheritableBoolean HideColumnsWhenGrouped { get { return _hideColumnsWhenGrouped; } set { _hideColumnsWhenGrouped = value; } }
		public GroupTotals GroupTotals { get { return _groupTotals; } set { _groupTotals = value; } }
		public GroupMode GroupMode { get { return _groupMode; } set { _groupMode = value; } }
		public EnterKeyBehavior EnterKeyBehavior { get { return _enterKeyBehavior; } set { _enterKeyBehavior = value; } }
		public TabKeyBehavior TabKeyBehavior
		{
			get { return _tabKeyBehavior; }
			set { _tabKeyBehavior = value; StandardTab = value == TabKeyBehavior.NextControl; }
		}
		public bool AcceptsEscape { get { return _acceptsEscape; } set { _acceptsEscape = value; } }
		public int CardWidth { get { return _cardWidth; } set { _cardWidth = value; } }
		public ImageList ExternalImageList { get { return _externalImageList; } set { _externalImageList = value; } }
		public bool AllowColumnDrag { get { return AllowUserToOrderColumns; } set { AllowUserToOrderColumns = value; } }

		/// <summary>Deletes the selected records (the current one when none is selected) from the data source.</summary>
		public void Delete()
		{
			ArrayList items = new ArrayList();
			foreach (DataGridViewRow row in SelectedRows)
			{
				if (!row.IsNewRow && row.DataBoundItem != null) items.Add(row.DataBoundItem);
			}
			if (items.Count == 0 && CurrentRow != null && !CurrentRow.IsNewRow && CurrentRow.DataBoundItem != null)
			{
				items.Add(CurrentRow.DataBoundItem);
			}
			foreach (object item in items)
			{
				DataRowView drv = item as DataRowView;
				if (drv != null) drv.Delete();
			}
		}
	}

	public partial class GridEXRow
	{
		private string _cardCaptionText = "";

		/// <summary>The caption of the row's card in card view.</summary>
		public string CardCaptionText
		{
			get { return _cardCaptionText; }
			set { _cardCaptionText = value; }
		}

		public void BeginEdit()
		{
			DataRowView drv = DataRow as DataRowView;
			if (drv != null) drv.BeginEdit();
		}

		public void EndEdit()
		{
			DataRowView drv = DataRow as DataRowView;
			if (drv != null) drv.EndEdit();
		}
	}

	public partial class GridEXValueListItem
	{
		private object _value;
		private string _text;
		private int _imageIndex = -1;

		public GridEXValueListItem(object value, string text)
		{
			_value = value;
			_text = text;
		}

		public GridEXValueListItem(object value, string text, int imageIndex) : this(value, text)
		{
			_imageIndex = imageIndex;
		}

		public object Value { get { return _value; } }
		public string Text { get { return _text; } }
		public int ImageIndex { get { return _imageIndex; } }
		public override string ToString() { return _text; }
	}

	/// <summary>The values a column offers; the grid shows the item text for a stored value.</summary>
	public partial class GridEXValueListItemCollection : CollectionBase
	{
		internal DataGridViewComboBoxColumn PickList = null;

		public int Add(GridEXValueListItem item) { return List.Add(item); }
		protected override void OnInsertComplete(int index, object value) { if (PickList != null) PickList.Items.Add(value); }
		public GridEXValueListItem this[int index] { get { return (GridEXValueListItem)List[index]; } }

		public string GetText(object value)
		{
			foreach (GridEXValueListItem item in List)
			{
				if (object.Equals(item.Value, value) || (item.Value != null && value != null && item.Value.ToString() == value.ToString()))
					return item.Text;
			}
			return null;
		}
	}

	public partial class GridEXColumn
	{
		private GridEXValueListItemCollection _valueList = new GridEXValueListItemCollection();
		private bool _hasValueList = false;
		private object _defaultValue = null;
		private EditTarget _editTarget = EditTarget.Value;
		private string _inputMask = "";
		private FormatMode _formatMode = FormatMode.Automatic;
		private ColumnType _columnType = ColumnType.Text;

		public GridEXValueListItemCollection ValueList { get { return _valueList; } }
		public bool HasValueList { get { return _hasValueList; } set { _hasValueList = value; if (value) ShowAsPickList(); } }

		/// <summary>A column with a value list is shown in its place as a pick list of the items' texts, storing their values.</summary>
		private void ShowAsPickList()
		{
			DataGridView grid = _view.DataGridView;
			if (grid == null || _valueList.PickList != null) return;
			DataGridViewComboBoxColumn combo = new DataGridViewComboBoxColumn();
			combo.Name = _view.Name;
			combo.DataPropertyName = _view.DataPropertyName;
			combo.HeaderText = _view.HeaderText;
			combo.ValueType = _view.ValueType;
			combo.Width = _view.Width;
			combo.Visible = _view.Visible;
			combo.ReadOnly = _view.ReadOnly;
			combo.DisplayMember = "Text";
			combo.ValueMember = "Value";
			foreach (GridEXValueListItem item in _valueList) combo.Items.Add(item);
			int index = _view.Index, position = _view.DisplayIndex;
			grid.Columns.RemoveAt(index);
			grid.Columns.Insert(index, combo);
			combo.DisplayIndex = position;
			_view = combo;
			_valueList.PickList = combo;
		}
		/// <summary>The value a new record gets in this column.</summary>
		public object DefaultValue { get { return _defaultValue; } set { _defaultValue = value; } }
		public EditTarget EditTarget { get { return _editTarget; } set { _editTarget = value; } }
		public string InputMask { get { return _inputMask; } set { _inputMask = value == null ? "" : value; } }
		public FormatMode FormatMode { get { return _formatMode; } set { _formatMode = value; } }
		public ColumnType ColumnType { get { return _columnType; } set { _columnType = value; } }
	}

	public partial class GridEXFormatStyle
	{
		private TextAlignment _textAlignment = TextAlignment.Empty;

		public TextAlignment TextAlignment { get { return _textAlignment; } set { _textAlignment = value; } }
	}

	/// <summary>Rows whose value in Column meets the condition get FormatStyle.</summary>
	public partial class GridEXFormatCondition
	{
		private GridEXColumn _column;
		private ConditionOperator _operator;
		private object _value1;
		private object _value2;
		private GridEXFormatStyle _formatStyle = new GridEXFormatStyle();

		public GridEXFormatCondition(GridEXColumn column, ConditionOperator conditionOperator, object value1)
		{
			_column = column;
			_operator = conditionOperator;
			_value1 = value1;
		}

		public GridEXFormatCondition(GridEXColumn column, ConditionOperator conditionOperator, object value1, object value2) : this(column, conditionOperator, value1)
		{
			_value2 = value2;
		}

		public GridEXColumn Column { get { return _column; } }
		public ConditionOperator ConditionOperator { get { return _operator; } }
		public object Value1 { get { return _value1; } }
		public object Value2 { get { return _value2; } }
		public GridEXFormatStyle FormatStyle { get { return _formatStyle; } }

		/// <summary>Whether a cell value meets the condition (text compare; Between is inclusive).</summary>
		public bool Matches(object value)
		{
			string v = value == null || value == DBNull.Value ? "" : value.ToString();
			string a = _value1 == null ? "" : _value1.ToString();
			string b = _value2 == null ? "" : _value2.ToString();
			switch (_operator)
			{
				case ConditionOperator.Equal: return v == a;
				case ConditionOperator.NotEqual: return v != a;
				case ConditionOperator.Contains: return v.IndexOf(a) >= 0;
				case ConditionOperator.BeginsWith: return v.StartsWith(a);
				case ConditionOperator.EndsWith: return v.EndsWith(a);
				case ConditionOperator.IsEmpty: return v.Length == 0;
				case ConditionOperator.NotIsEmpty: return v.Length > 0;
				case ConditionOperator.Between: return v.Length > 0 && string.CompareOrdinal(v, a) >= 0 && string.CompareOrdinal(v, b) <= 0;
				case ConditionOperator.GreaterThan: return string.CompareOrdinal(v, a) > 0;
				case ConditionOperator.GreaterThanOrEqualTo: return string.CompareOrdinal(v, a) >= 0;
				case ConditionOperator.LessThan: return string.CompareOrdinal(v, a) < 0;
				case ConditionOperator.LessThanOrEqualTo: return string.CompareOrdinal(v, a) <= 0;
			}
			return false;
		}
	}

	public partial class GridEXFormatConditionCollection : CollectionBase
	{
		private GridEXTable _table;

		internal GridEXFormatConditionCollection(GridEXTable table) { _table = table; }

		public int Add(GridEXFormatCondition condition)
		{
			int i = List.Add(condition);
			if (_table.GridEX != null) _table.GridEX.Invalidate();
			return i;
		}

		public GridEXFormatCondition this[int index] { get { return (GridEXFormatCondition)List[index]; } }
	}

	/// <summary>A captioned band of columns over the column headers.</summary>
	public partial class GridEXColumnSet
	{
		private string _caption = "";
		private int _columnCount = 1;
		private ArrayList _columns = new ArrayList();

		public string Caption { get { return _caption; } set { _caption = value; } }
		public int ColumnCount { get { return _columnCount; } set { _columnCount = value; } }
		public ArrayList Columns { get { return _columns; } }

		public void Add(GridEXColumn column, int row, int col, int rowSpan, int colSpan)
		{
			if (column != null) _columns.Add(column);
		}
	}

	public partial class GridEXColumnSetCollection : CollectionBase
	{
		public GridEXColumnSet Add()
		{
			GridEXColumnSet set = new GridEXColumnSet();
			List.Add(set);
			return set;
		}

		public GridEXColumnSet this[int index] { get { return (GridEXColumnSet)List[index]; } }
	}

	public partial class GridEXTable
	{
		private GridEXFormatConditionCollection _formatConditions;
		private GridEXColumnSetCollection _columnSets = new GridEXColumnSetCollection();
		private int _columnSetRowCount = 1;
		private bool _useGroupCondition = false;
		private InheritableBoolean _columnSetHeaders = InheritableBoolean.Default;
		private CellLayoutMode _cellLayoutMode = CellLayoutMode.UseColumns;

		public GridEXFormatConditionCollection FormatConditions
		{
			get
			{
				if (_formatConditions == null) _formatConditions = new GridEXFormatConditionCollection(this);
				return _formatConditions;
			}
		}

		public GridEXColumnSetCollection ColumnSets { get { return _columnSets; } }
		public int ColumnSetRowCount { get { return _columnSetRowCount; } set { _columnSetRowCount = value; } }
		public bool UseGroupCondition { get { return _useGroupCondition; } set { _useGroupCondition = value; } }
		public InheritableBoolean ColumnSetHeaders { get { return _columnSetHeaders; } set { _columnSetHeaders = value; } }
		public CellLayoutMode CellLayoutMode { get { return _cellLayoutMode; } set { _cellLayoutMode = value; } }
	}
}
