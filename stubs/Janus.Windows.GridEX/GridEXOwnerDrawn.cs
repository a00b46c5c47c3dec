// Stand-in for the Janus GridEX grid assembly (Janus.Windows.GridEX): further members 003's attendance screens call,
// written from those callers (owner-drawn cells of the daily and month reports).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
	public enum ColumnOwnerDrawnMode { None, Content, All }

	public delegate void DrawGridAreaEventHandler(object sender, DrawGridAreaEventArgs e);

	/// <summary>
	/// A cell of an owner-drawn column about to be painted: the handler may paint it itself and set Handled.
	/// </summary>
	public partial class DrawGridAreaEventArgs : EventArgs
	{
		private DataGridViewCellPaintingEventArgs _paint;
		private GridEXColumn _column;
		private GridEXRow _row;
		private Font _font;
		private StringFormat _stringFormat;

		internal DrawGridAreaEventArgs(DataGridViewCellPaintingEventArgs paint, GridEXColumn column, GridEXRow row, Font font)
		{
			_paint = paint;
			_column = column;
			_row = row;
			_font = font;
			_stringFormat = new StringFormat();
			_stringFormat.LineAlignment = StringAlignment.Center;
		}

		public GridEXColumn Column { get { return _column; } }
		public GridEXRow Row { get { return _row; } }
		public Graphics Graphics { get { return _paint.Graphics; } }
		public Font Font { get { return _font; } }
		public Rectangle Bounds { get { return _paint.CellBounds; } }
		public StringFormat StringFormat { get { return _stringFormat; } }
		public bool Handled { get { return _paint.Handled; } set { _paint.Handled = value; } }

		/// <summary>Paints the cell's background and border, without its content.</summary>
		public void PaintBackground()
		{
			_paint.Paint(_paint.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
		}
	}

	public partial class GridEXColumn
	{
		private ColumnOwnerDrawnMode _ownerDrawnMode = ColumnOwnerDrawnMode.None;

		public ColumnOwnerDrawnMode OwnerDrawnMode
		{
			get { return _ownerDrawnMode; }
			set { _ownerDrawnMode = value; }
		}
	}

	public partial class GridEX
	{
		public event DrawGridAreaEventHandler DrawGridArea;

		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			base.OnCellPainting(e);
			if (e.Handled || DrawGridArea == null || e.RowIndex < 0 || e.ColumnIndex < 0 || RootTable == null)
				return;
			foreach (GridEXColumn column in RootTable.Columns)
			{
				if (column.ViewColumn.Index == e.ColumnIndex)
				{
					if (column.OwnerDrawnMode != ColumnOwnerDrawnMode.None)
						DrawGridArea(this, new DrawGridAreaEventArgs(e, column, GetRow(e.RowIndex), e.CellStyle.Font ?? this.Font));
					return;
				}
			}
		}
	}
}

namespace Janus.Windows.GridEX
{
	public enum UpdateMode { Inbound, RowUpdate, CellUpdate }

	/// <summary>
	/// The grid's layout as its designer saved it (the layout string is kept; the columns come from RetrieveStructure).
	/// </summary>
	public partial class GridEXLayout
	{
		private string _layoutString = "";

		public string LayoutString
		{
			get { return _layoutString; }
			set { _layoutString = value; }
		}
	}

	/// <summary>A grouping of the rows by one column: the stand-in orders the rows by it, so each group's rows stand together.</summary>
	public partial class GridEXGroup
	{
		private GridEXColumn _column;

		public GridEXGroup(GridEXColumn column)
		{
			_column = column;
		}

		public GridEXColumn Column { get { return _column; } }
	}

	public partial class GridEXGroupCollection : System.Collections.CollectionBase
	{
		private GridEXTable _table;

		internal GridEXGroupCollection(GridEXTable table)
		{
			_table = table;
		}

		public GridEXGroup this[int index] { get { return (GridEXGroup)List[index]; } }

		public int Add(GridEXGroup group)
		{
			int index = List.Add(group);
			_table.ApplyGroups();
			return index;
		}
	}

	public partial class GridEXTable
	{
		private GridEXGroupCollection _groups;

		public GridEXGroupCollection Groups
		{
			get
			{
				if (_groups == null) _groups = new GridEXGroupCollection(this);
				return _groups;
			}
		}

		/// <summary>Orders the bound view by the group columns.</summary>
		internal void ApplyGroups()
		{
			System.Data.DataView view = _grid.DataSource as System.Data.DataView;
			if (view == null || _groups == null) return;
			string sort = "";
			foreach (GridEXGroup group in _groups)
			{
				if (group.Column == null) continue;
				string member = group.Column.DataMember.Length > 0 ? group.Column.DataMember : group.Column.Key;
				sort += (sort.Length > 0 ? "," : "") + "[" + member + "]";
			}
			if (sort.Length > 0) view.Sort = sort;
		}
	}

	public partial class GridEX
	{
		private UpdateMode _updateMode = UpdateMode.RowUpdate;
		private GridEXLayout _designTimeLayout = null;

		public UpdateMode UpdateMode { get { return _updateMode; } set { _updateMode = value; } }

		public GridEXLayout DesignTimeLayout { get { return _designTimeLayout; } set { _designTimeLayout = value; } }

		public void AutoSizeColumns()
		{
			AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
		}

		public void BeginInit()
		{
			((System.ComponentModel.ISupportInitialize)this).BeginInit();
		}

		public void EndInit()
		{
			((System.ComponentModel.ISupportInitialize)this).EndInit();
		}
	}
}
