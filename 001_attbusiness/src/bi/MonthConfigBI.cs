/*
 * Names the attendance month table's columns as database field names and as Chinese captions. It
 * also declares MonthConfigBI, which adds no members to its base interface.
 */
using etier.business;
using etier.db;

namespace att.business.bi
{
    public struct MonthConfigEnColumn
	{
		//月份编号
		public const string MONTHCONFIGID = "monthconfigid";
		//考勤月份
		public const string WORKMONTH = "workmonth";
		//开始日期
		public const string STARTDATE = "startdate";
		//结束日期
		public const string ENDDATE = "enddate";
		//备注
		public const string DESCRIPTION = "description";

		/// <summary>
		/// The order is the same as MonthConfigCnColumn.Columns, so index i names the same column
		/// in both.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			MONTHCONFIGID
			,WORKMONTH
			,STARTDATE
			,ENDDATE
			,DESCRIPTION
			};
	}

	public struct MonthConfigCnColumn
	{
		//月份编号
		public const string MONTHCONFIGID = "月份编号";
		//考勤月份
		public const string WORKMONTH = "考勤月份";
		//开始日期
		public const string STARTDATE = "开始日期";
		//结束日期
		public const string ENDDATE = "结束日期";
		//备注
		public const string DESCRIPTION = "备注";

		public static readonly string[] Columns = new string[]
			{
			MONTHCONFIGID
			,WORKMONTH
			,STARTDATE
			,ENDDATE
			,DESCRIPTION
			};
	}

	/// <summary>
	/// MonthConfigBI Interface：MonthConfig 对象的业务接口，即 DefaultMonthConfigBI 的全部成员。
	/// </summary>
	public interface MonthConfigBI : DefaultMonthConfigBI
	{
	}
}
