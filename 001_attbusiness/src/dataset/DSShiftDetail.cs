/*
 * A typed DataSet for the day-by-day shift view, holding one ShiftDetailTableDataTable whose rows
 * are ShiftDetailTableRow objects. The table declares an int day number, a name, and ten string
 * triples of period, check-in and check-out. The row class wraps only the day number and name, so
 * the period columns are set by indexer, as ShiftBO does.
 */
using System;
using System.Data;

namespace att.business.dataset
{
	/// <summary>
	/// 班次详细数据集：每行一天（名称为日期，天号为班次中的天号），时段1..10 与其上班/下班时间（列名见 DSShiftDetailColumn）。
	/// </summary>
	[Serializable]
	public class DSShiftDetail : DataSet
	{
		/// <summary>
		/// Created once in the constructor and added to Tables.
		/// </summary>
		private ShiftDetailTableDataTable _shiftdetailtable;

		public DSShiftDetail()
		{
			this.DataSetName = "DSShiftDetail";
			_shiftdetailtable = new ShiftDetailTableDataTable();
			this.Tables.Add(_shiftdetailtable);
		}

		public ShiftDetailTableDataTable ShiftDetailTable
		{
			get { return _shiftdetailtable; }
		}

		[Serializable]
		public class ShiftDetailTableDataTable : DataTable
		{
			/// <summary>
			/// Builds 32 columns: day number, name, then a period name, check-in and check-out for
			/// each of periods 1 to 10.
			/// </summary>
			public ShiftDetailTableDataTable() : base("ShiftDetailTable")
			{
				this.Columns.Add(DSShiftDetailColumn.天号, typeof(int));
				this.Columns.Add(DSShiftDetailColumn.名称, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.时段1, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.上班1, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.下班1, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.时段2, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.上班2, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.下班2, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.时段3, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.上班3, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.下班3, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.时段4, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.上班4, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.下班4, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.时段5, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.上班5, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.下班5, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.时段6, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.上班6, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.下班6, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.时段7, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.上班7, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.下班7, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.时段8, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.上班8, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.下班8, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.时段9, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.上班9, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.下班9, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.时段10, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.上班10, typeof(string));
				this.Columns.Add(DSShiftDetailColumn.下班10, typeof(string));
			}

			public ShiftDetailTableRow NewShiftDetailTableRow()
			{
				// Returns a typed row because of the builder overrides below.
				return (ShiftDetailTableRow)this.NewRow();
			}

			public void AddShiftDetailTableRow(ShiftDetailTableRow row)
			{
				// The row joins the table only here, after it has been filled.
				this.Rows.Add(row);
			}

			/// <summary>
			/// Together with GetRowType, this makes NewRow produce ShiftDetailTableRow, so the cast
			/// in NewShiftDetailTableRow succeeds.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new ShiftDetailTableRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(ShiftDetailTableRow);
			}
		}

		public class ShiftDetailTableRow : DataRow
		{
			/// <summary>
			/// Internal, so rows are created only through the table's row builder.
			/// </summary>
			internal ShiftDetailTableRow(DataRowBuilder builder) : base(builder)
			{
			}

			public int 天号
			{
				// The cast throws on DBNull, so 天号 must be set before it is read.
				get { return (int)this[DSShiftDetailColumn.天号]; }
				set { this[DSShiftDetailColumn.天号] = value; }
			}

			public string 名称
			{
				// "as string" yields null for an unset name instead of throwing.
				get { return this[DSShiftDetailColumn.名称] as string; }
				set { this[DSShiftDetailColumn.名称] = value; }
			}
		}
	}
}
