// Stand-in for the Janus GridEX grid assembly (Janus.Windows.GridEX): the table, column, row and collection classes of the grid.
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
	/// <summary>
	/// The structure of a grid (RetrieveStructure builds it from the data source): its key is the
	/// data table's name, its columns the data columns.
	/// </summary>
	public partial class GridEXTable
	{
		private GridEX _grid;
		private string _key = "";
		private string _dataMember = "";
		private GridEXColumnCollection _columns;
		private GridEXGroupHeaderTotalCollection _groupHeaderTotals = new GridEXGroupHeaderTotalCollection();
		private int _rowHeight = 0;
		private string _caption = "";

		internal GridEXTable(GridEX grid)
		{
			_grid = grid;
			_columns = new GridEXColumnCollection(this);
		}

		public GridEX GridEX { get { return _grid; } }
		public string Key { get { return _key; } set { _key = value == null ? "" : value; } }
		public string DataMember { get { return _dataMember; } set { _dataMember = value; } }
		public string Caption { get { return _caption; } set { _caption = value; } }
		public GridEXColumnCollection Columns { get { return _columns; } }
		public GridEXGroupHeaderTotalCollection GroupHeaderTotals { get { return _groupHeaderTotals; } }

		/// <summary>
		/// Height of the rows; 0 keeps the grid's own.
		/// </summary>
		public int RowHeight
		{
			get { return _rowHeight > 0 ? _rowHeight : _grid.RowTemplate.Height; }
			set
			{
				_rowHeight = value;
				if (value <= 0) return;
				_grid.RowTemplate.Height = value;
				foreach (DataGridViewRow row in _grid.Rows)
					row.Height = value;
			}
		}
	}

	/// <summary>
	/// A column of the grid, shown by a DataGridView column of the grid.
	/// </summary>
	public partial class GridEXColumn
	{
		private GridEXTable _table;
		private DataGridViewColumn _view;
		private string _key;
		private Type _type = typeof(string);
		private AggregateFunction _aggregate = AggregateFunction.None;
		private string _totalFormatString = "";
		private EditType _editType = EditType.TextBox;
		private GridEXDropDown _dropDown = null;
		private object _tag = null;

		internal GridEXColumn(GridEXTable table, DataGridViewColumn view, string key, Type type)
		{
			_table = table;
			_view = view;
			_key = key;
			if (type != null) _type = type;
		}

		internal DataGridViewColumn ViewColumn { get { return _view; } }
		public GridEXTable Table { get { return _table; } }
		public string Key { get { return _key; } set { _key = value; } }
		public string DataMember { get { return _view.DataPropertyName; } set { _view.DataPropertyName = value; } }
		public int Index { get { return _table.Columns.IndexOf(this); } }
		public Type Type { get { return _type; } }
		public string Caption { get { return _view.HeaderText; } set { _view.HeaderText = value; } }
		public bool Visible { get { return _view.Visible; } set { _view.Visible = value; } }
		public int Width { get { return _view.Width; } set { if (value > 0) _view.Width = value; } }
		public object Tag { get { return _tag; } set { _tag = value; } }

		/// <summary>
		/// The place of the column among the shown ones, from 0 on the left.
		/// </summary>
		public int Position
		{
			get { return _view.DisplayIndex; }
			set
			{
				int count = _view.DataGridView == null ? 0 : _view.DataGridView.Columns.Count;
				if (count == 0) return;
				_view.DisplayIndex = Math.Max(0, Math.Min(value, count - 1));
			}
		}

		public string FormatString
		{
			get { return _view.DefaultCellStyle.Format; }
			set { _view.DefaultCellStyle.Format = value; }
		}

		public AggregateFunction AggregateFunction { get { return _aggregate; } set { _aggregate = value; } }
		public string TotalFormatString { get { return _totalFormatString; } set { _totalFormatString = value; } }
		public EditType EditType
		{
			get { return _editType; }
			set
			{
				_editType = value;
				// Only NoEdit has an effect in this stub. Any other EditType leaves the
				// DataGridView column's own cell editor, and no combo or other editor is built,
				// unlike GridEX, which gives each edit type its own editor.
				_view.ReadOnly = value == EditType.NoEdit;
			}
		}

		/// <summary>
		/// The list whose DisplayMember is shown for the column's value (ValueMember).
		/// </summary>
		public GridEXDropDown DropDown { get { return _dropDown; } set { _dropDown = value; if (_view.DataGridView != null) _view.DataGridView.Invalidate(); } }

		/// <summary>
		/// In this stub Selectable false only makes the column read-only, and its cells can still
		/// be selected and focused, unlike GridEX. Selectable and EditType also share the view
		/// column's ReadOnly flag, so whichever is set last wins.
		/// </summary>
		public bool Selectable { get { return !_view.ReadOnly; } set { _view.ReadOnly = !value; } }

		/// <summary>
		/// Sizes the column to its content.
		/// </summary>
		public void AutoSize()
		{
			if (_view.DataGridView == null) return;
			// Mono's preferred width leaves out the text: measure the header and the cells' text too.
			DataGridView grid = _view.DataGridView;
			int width = TextRenderer.MeasureText(_view.HeaderText ?? "", grid.ColumnHeadersDefaultCellStyle.Font ?? grid.Font).Width;
			foreach (DataGridViewRow row in grid.Rows)
			{
				object v = row.Cells[_view.Index].FormattedValue;
				if (v != null) width = Math.Max(width, TextRenderer.MeasureText(v.ToString(), grid.Font).Width);
			}
			_view.Width = Math.Max(Math.Max(_view.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true), width + 8), 20);
		}

		/// <summary>
		/// The total of this column over rows (Sum, Avg, Count), as AggregateFunction says.
		/// </summary>
		public object GetTotal(IList values)
		{
			// ValueCount is treated the same as Count here: null and DBNull entries are counted
			// too, unlike GridEX, whose ValueCount leaves empty values out.
			if (_aggregate == AggregateFunction.Count || _aggregate == AggregateFunction.ValueCount)
				return values.Count;
			if (_aggregate == AggregateFunction.None) return null;
			decimal sum = 0; int n = 0;
			decimal max = decimal.MinValue, min = decimal.MaxValue;
			foreach (object v in values)
			{
				if (v == null || v == DBNull.Value || v.ToString().Length == 0) continue;
				decimal d;
				if (!decimal.TryParse(v.ToString(), out d)) continue;
				sum += d; n++;
				if (d > max) max = d;
				if (d < min) min = d;
			}
			switch (_aggregate)
			{
				case AggregateFunction.Sum: return sum;
				case AggregateFunction.Avg: return n == 0 ? 0m : sum / n;
				case AggregateFunction.Max: return n == 0 ? null : (object)max;
				case AggregateFunction.Min: return n == 0 ? null : (object)min;
			}
			return null;
		}
	}

	public partial class GridEXColumnCollection : IEnumerable
	{
		private GridEXTable _table;
		private ArrayList _list = new ArrayList();

		internal GridEXColumnCollection(GridEXTable table) { _table = table; }

		public int Count { get { return _list.Count; } }
		public GridEXColumn this[int index] { get { return (GridEXColumn)_list[index]; } }
		public GridEXColumn this[string key]
		{
			get
			{
				foreach (GridEXColumn c in _list)
					if (string.Compare(c.Key, key, true) == 0) return c;
				return null;
			}
		}
		public int IndexOf(GridEXColumn column) { return _list.IndexOf(column); }
		public bool Contains(string key) { return this[key] != null; }

		/// <summary>
		/// Adds an unbound column with that key and caption.
		/// </summary>
		public GridEXColumn Add(string key, ColumnType columnType)
		{
			// Only CheckBox gets its own view column type in this stub. Image, ImageAndText and
			// Link columns are built as plain text columns, unlike GridEX, which shows images and
			// links for them.
			return Add(key, columnType == ColumnType.CheckBox ? typeof(bool) : typeof(string), key);
		}

		public GridEXColumn Add(string key)
		{
			return Add(key, typeof(string), key);
		}

		internal GridEXColumn Add(string key, Type type, string caption)
		{
			DataGridViewColumn view = type == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
			view.Name = key;
			view.DataPropertyName = key;
			view.HeaderText = caption;
			view.ValueType = type;
			view.SortMode = DataGridViewColumnSortMode.Automatic;
			_table.GridEX.Columns.Add(view);
			GridEXColumn column = new GridEXColumn(_table, view, key, type);
			_list.Add(column);
			return column;
		}

		public void Clear()
		{
			foreach (GridEXColumn c in _list)
				if (c.ViewColumn.DataGridView != null)
					c.ViewColumn.DataGridView.Columns.Remove(c.ViewColumn);
			_list.Clear();
		}

		internal GridEXColumn FromView(DataGridViewColumn view)
		{
			foreach (GridEXColumn c in _list)
				if (c.ViewColumn == view) return c;
			return null;
		}

		public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
	}

	public enum ColumnType { Text, CheckBox, Image, ImageAndText, Link }

	public partial class GridEXGroupHeaderTotal
	{
		private AggregateFunction _aggregate = AggregateFunction.Count;
		private string _key = "";
		private GridEXColumn _column = null;
		public AggregateFunction AggregateFunction { get { return _aggregate; } set { _aggregate = value; } }
		public string Key { get { return _key; } set { _key = value; } }
		public GridEXColumn Column { get { return _column; } set { _column = value; } }
	}

	public partial class GridEXGroupHeaderTotalCollection : CollectionBase
	{
		/// <summary>
		/// Group header totals are only collected here: nothing in this stub computes or draws
		/// them, unlike GridEX, which shows them in the group header rows.
		/// </summary>
		public int Add(GridEXGroupHeaderTotal total) { return List.Add(total); }
		public GridEXGroupHeaderTotal this[int index] { get { return (GridEXGroupHeaderTotal)List[index]; } }
	}

	/// <summary>
	/// A row of the grid.
	/// </summary>
	public partial class GridEXRow
	{
		private GridEX _grid;
		private int _rowIndex;

		internal GridEXRow(GridEX grid, int rowIndex)
		{
			_grid = grid;
			_rowIndex = rowIndex;
		}

		public int RowIndex { get { return _rowIndex; } }
		public int Position { get { return _rowIndex; } }
		public GridEXTable Table { get { return _grid.RootTable; } }

		public RowType RowType
		{
			get
			{
				if (_rowIndex < 0 || _rowIndex >= _grid.Rows.Count) return RowType.Unknown;
				return _grid.Rows[_rowIndex].IsNewRow ? RowType.NewRecord : RowType.Record;
			}
		}

		/// <summary>
		/// The data row behind this row (a DataRowView for a DataView source).
		/// </summary>
		public object DataRow
		{
			get
			{
				if (_rowIndex < 0 || _rowIndex >= _grid.Rows.Count) return null;
				return _grid.Rows[_rowIndex].DataBoundItem;
			}
		}

		public bool Selected
		{
			get { return _rowIndex >= 0 && _rowIndex < _grid.Rows.Count && _grid.Rows[_rowIndex].Selected; }
			set { if (_rowIndex >= 0 && _rowIndex < _grid.Rows.Count) _grid.Rows[_rowIndex].Selected = value; }
		}

		public GridEXCellCollection Cells { get { return new GridEXCellCollection(this); } }

		internal GridEX Grid { get { return _grid; } }
	}

	public partial class GridEXCellCollection
	{
		private GridEXRow _row;
		internal GridEXCellCollection(GridEXRow row) { _row = row; }
		public GridEXCell this[string key]
		{
			get
			{
				GridEXColumn column = _row.Table == null ? null : _row.Table.Columns[key];
				return column == null ? null : new GridEXCell(_row, column);
			}
		}
		public GridEXCell this[int index] { get { return new GridEXCell(_row, _row.Table.Columns[index]); } }
		public GridEXCell this[GridEXColumn column] { get { return new GridEXCell(_row, column); } }
		public int Count { get { return _row.Table == null ? 0 : _row.Table.Columns.Count; } }
	}

	/// <summary>
	/// The value of one column in one row, read from and written to the bound data row.
	/// </summary>
	public partial class GridEXCell
	{
		private GridEXRow _row;
		private GridEXColumn _column;
		internal GridEXCell(GridEXRow row, GridEXColumn column) { _row = row; _column = column; }
		public GridEXColumn Column { get { return _column; } }
		public GridEXRow Row { get { return _row; } }
		public object Value
		{
			get { return _row.Grid.GetCellValue(_row.RowIndex, _column); }
			set { _row.Grid.SetCellValue(_row.RowIndex, _column, value); }
		}
		public string Text
		{
			get { object v = Value; return v == null ? "" : v.ToString(); }
		}
	}

	public partial class GridEXSelectedItem
	{
		private GridEXRow _row;
		internal GridEXSelectedItem(GridEXRow row) { _row = row; }
		public GridEXRow GetRow() { return _row; }
		public int Position { get { return _row.Position; } }
		public RowType RowType { get { return _row.RowType; } }
		public GridEXTable Table { get { return _row.Table; } }
	}

	/// <summary>
	/// The selected rows of the grid, in row order.
	/// </summary>
	public partial class GridEXSelectedItemCollection : IEnumerable
	{
		private GridEX _grid;
		internal GridEXSelectedItemCollection(GridEX grid) { _grid = grid; }

		private ArrayList Items()
		{
			ArrayList rows = new ArrayList();
			foreach (DataGridViewRow r in _grid.Rows)
				if (r.Selected) rows.Add(new GridEXSelectedItem(new GridEXRow(_grid, r.Index)));
			if (rows.Count == 0 && _grid.CurrentCell != null && _grid.CurrentCell.RowIndex >= 0)
				rows.Add(new GridEXSelectedItem(new GridEXRow(_grid, _grid.CurrentCell.RowIndex)));
			return rows;
		}

		public int Count { get { return Items().Count; } }
		public GridEXSelectedItem this[int index] { get { return (GridEXSelectedItem)Items()[index]; } }

		public void Add(int rowIndex)
		{
			if (rowIndex >= 0 && rowIndex < _grid.Rows.Count)
				_grid.Rows[rowIndex].Selected = true;
		}

		public void Clear()
		{
			_grid.ClearSelection();
		}

		public IEnumerator GetEnumerator() { return Items().GetEnumerator(); }
	}

	public partial class GridEXDropDownCollection : IEnumerable
	{
		private GridEX _grid;
		private ArrayList _list = new ArrayList();
		internal GridEXDropDownCollection(GridEX grid) { _grid = grid; }

		public GridEXDropDown Add(string key)
		{
			GridEXDropDown existing = this[key];
			if (existing != null) return existing;
			GridEXDropDown dropDown = new GridEXDropDown();
			dropDown.Key = key;
			_list.Add(dropDown);
			return dropDown;
		}

		public GridEXDropDown this[string key]
		{
			get
			{
				foreach (GridEXDropDown d in _list)
					if (d.Key == key) return d;
				return null;
			}
		}

		public GridEXDropDown this[int index] { get { return (GridEXDropDown)_list[index]; } }
		public int Count { get { return _list.Count; } }
		public void Clear() { _list.Clear(); }
		public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
	}
}
