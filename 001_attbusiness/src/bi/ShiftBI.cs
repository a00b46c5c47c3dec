/*
 * Names the shift table's columns as database field names and as Chinese captions. It extends the
 * shift business interface with one query that returns a shift's detail rows as a DataView. The
 * two structs list the same eight columns in the same order.
 */
using etier.business;
using etier.db;
using System.Data;
using etier.business.common;
using att.business.dataset;
using att.business.function;

namespace att.business.bi
{
    public struct ShiftEnColumn
	{
		//班次编号
		public const string SHIFTID = "shiftid";
		//班次名称
		public const string SHIFTNAME = "shiftname";
		//开始日期
		public const string STARTDATE = "startdate";
		//结束日期
		public const string ENDDATE = "enddate";
		//周期单位
		public const string CYCLEUNIT = "cycleunit";
		//周期
		public const string CYCLE = "cycle";
		//备注
		public const string DESCRIPTION = "description";
		//班次类型
		public const string SHIFTTYPE = "shifttype";

		/// <summary>
		/// Index i here and in ShiftCnColumn.Columns refer to the same column, so field names and
		/// captions can be paired by position.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			SHIFTID
			,SHIFTNAME
			,STARTDATE
			,ENDDATE
			,CYCLEUNIT
			,CYCLE
			,DESCRIPTION
			,SHIFTTYPE
			};
	}

	public struct ShiftCnColumn
	{
		//班次编号
		public const string SHIFTID = "班次编号";
		//班次名称
		public const string SHIFTNAME = "班次名称";
		//开始日期
		public const string STARTDATE = "开始日期";
		//结束日期
		public const string ENDDATE = "结束日期";
		//周期单位
		public const string CYCLEUNIT = "周期单位";
		//周期
		public const string CYCLE = "周期";
		//备注
		public const string DESCRIPTION = "备注";
		//班次类型
		public const string SHIFTTYPE = "班次类型";

		public static readonly string[] Columns = new string[]
			{
			SHIFTID
			,SHIFTNAME
			,STARTDATE
			,ENDDATE
			,CYCLEUNIT
			,CYCLE
			,DESCRIPTION
			,SHIFTTYPE
			};
	}

    public interface ShiftBI : DefaultShiftBI
    {
        /// <summary>
        /// The shift is chosen by its ID string, the same value held in the SHIFTID column, and the
        /// details come back as a DataView.
        /// </summary>
        DataView QueryShiftDetail(string shiftid);
    }
}
