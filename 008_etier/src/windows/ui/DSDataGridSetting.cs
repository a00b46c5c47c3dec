using System;
using System.Data;

namespace etier.windows.ui
{
	/// <summary>
	/// The settings of eTierDataGrid kept in the file "dgsetting": one table ToolTip whose first
	/// row says whether the grids show tips.
	/// </summary>
	public class DSDataGridSetting : DataSet
	{
		private ToolTipDataTable _tooltip;

		public DSDataGridSetting()
		{
			this.DataSetName = "DSDataGridSetting";
			_tooltip = new ToolTipDataTable();
			this.Tables.Add(_tooltip);
		}

		public ToolTipDataTable ToolTip
		{
			get { return _tooltip; }
		}

		public class ToolTipDataTable : DataTable
		{
			public ToolTipDataTable() : base("ToolTip")
			{
				this.Columns.Add("ShowToolTip", typeof(bool));
			}

			public DataRow AddToolTipRow(bool toolTip)
			{
				DataRow row = this.NewRow();
				row[0] = toolTip;
				this.Rows.Add(row);
				return row;
			}
		}
	}
}
