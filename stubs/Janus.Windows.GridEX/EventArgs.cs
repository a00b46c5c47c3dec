// Stand-in for the Janus GridEX grid assembly (Janus.Windows.GridEX): the event arguments and handlers its callers use.
using System;
using System.ComponentModel;

namespace Janus.Windows.GridEX
{
	public delegate void SizingColumnEventHandler(object sender, SizingColumnEventArgs e);
	public delegate void ColumnActionEventHandler(object sender, ColumnActionEventArgs e);
	public delegate void GroupsChangedEventHandler(object sender, GroupsChangedEventArgs e);
	public delegate void UpdatingCellEventHandler(object sender, UpdatingCellEventArgs e);

	public partial class ColumnActionEventArgs : EventArgs
	{
		private GridEXColumn _column;
		public ColumnActionEventArgs(GridEXColumn column) { _column = column; }
		public GridEXColumn Column { get { return _column; } }
	}

	public partial class SizingColumnEventArgs : CancelEventArgs
	{
		private GridEXColumn _column;
		private int _proposedWidth;
		public SizingColumnEventArgs(GridEXColumn column, int proposedWidth) { _column = column; _proposedWidth = proposedWidth; }
		public GridEXColumn Column { get { return _column; } }
		public int ProposedWidth { get { return _proposedWidth; } set { _proposedWidth = value; } }
	}

	public partial class GroupsChangedEventArgs : EventArgs
	{
	}

	public partial class UpdatingCellEventArgs : CancelEventArgs
	{
		private GridEXColumn _column;
		private object _value;
		private object _initialValue;
		public UpdatingCellEventArgs(GridEXColumn column, object initialValue, object value) { _column = column; _initialValue = initialValue; _value = value; }
		public GridEXColumn Column { get { return _column; } }
		public object InitialValue { get { return _initialValue; } }
		public object Value { get { return _value; } set { _value = value; } }
	}
}
