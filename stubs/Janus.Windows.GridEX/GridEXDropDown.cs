// Stand-in for the Janus GridEX grid assembly (Janus.Windows.GridEX): the drop-down list of a grid column.
using System.Data;

namespace Janus.Windows.GridEX
{
	/// <summary>
	/// The list behind a column (EditType.DropDownList): ValueMember is stored, DisplayMember shown.
	/// It is a grid itself, so its columns can be laid out like the grid's.
	/// </summary>
	public partial class GridEXDropDown : GridEX
	{
		private string _key = "";
		private string _valueMember = "";
		private string _displayMember = "";

		public string Key { get { return _key; } set { _key = value; } }
		public string ValueMember { get { return _valueMember; } set { _valueMember = value; } }
		public string DisplayMember { get { return _displayMember; } set { _displayMember = value; } }

		/// <summary>
		/// The DisplayMember of the first row whose ValueMember equals value; null where none does.
		/// </summary>
		public object GetDisplayValue(object value)
		{
			DataTable table = TableOf(DataSource);
			if (table == null || !table.Columns.Contains(_valueMember) || !table.Columns.Contains(_displayMember))
				return null;
			string v = value.ToString();
			foreach (DataRow row in table.Rows)
			{
				if (row.RowState == DataRowState.Deleted) continue;
				if (row[_valueMember].ToString() == v)
					return row[_displayMember];
			}
			return null;
		}
	}
}
