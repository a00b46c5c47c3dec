/*
 * Names the temporary shift columns as database field names and as Chinese captions. It extends
 * the temporary shift business interface with a delete over a date range plus a condition.
 */
using etier.business;
using etier.db;
using System;
using etier.business.common;
using att.business.dataset;
using att.business.function;

namespace att.business.bi
{
    public struct TempShiftEnColumn
	{
		//临时排班编号
		public const string TEMPSHIFTID = "tempshiftid";
		//员工编号
		public const string EMPLOYEEID = "employeeid";
		//开始日期
		public const string STARTDATE = "startdate";
		//结束日期
		public const string ENDDATE = "enddate";
		//时段编号
		public const string ATTCLASSID = "attclassid";
		//加班分数
		public const string COUNTOVERTIME = "countovertime";
		//备注
		public const string DESCRIPTION = "description";

		/// <summary>
		/// DefaultTempShiftBO walks this array, in this order, to choose which DataView columns its
		/// bulk update and insert write. A field left out of this array is never saved by those
		/// methods.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			TEMPSHIFTID
			,EMPLOYEEID
			,STARTDATE
			,ENDDATE
			,ATTCLASSID
			,COUNTOVERTIME
			,DESCRIPTION
			};
	}

	public struct TempShiftCnColumn
	{
		//临时排班编号
		public const string TEMPSHIFTID = "临时排班编号";
		//员工编号
		public const string EMPLOYEEID = "员工编号";
		//开始日期
		public const string STARTDATE = "开始日期";
		//结束日期
		public const string ENDDATE = "结束日期";
		//时段编号
		public const string ATTCLASSID = "时段编号";
		//加班分数
		public const string COUNTOVERTIME = "加班分数";
		//备注
		public const string DESCRIPTION = "备注";

		public static readonly string[] Columns = new string[]
			{
			TEMPSHIFTID
			,EMPLOYEEID
			,STARTDATE
			,ENDDATE
			,ATTCLASSID
			,COUNTOVERTIME
			,DESCRIPTION
			};
	}

    public interface TempShiftBI : DefaultTempShiftBI
    {
        /// <summary>
        /// The range is given as DateTime values and the extra filter as a string; the bool reports
        /// the outcome.
        /// </summary>
        bool DeleteTempShift(DateTime startdate,DateTime enddate,string condition);
    }
}
