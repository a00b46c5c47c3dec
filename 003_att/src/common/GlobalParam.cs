using System;

namespace att.common
{
	/// <summary>
	/// 全局变量
	/// </summary>
	public class GlobalParam
	{
		/// <summary>
		/// 考勤月份
		/// </summary>
		public static string S_WORKMONTH=DateTime.Now.ToString("yyyy-MM");
		/// <summary>
		/// 考勤月份的开始日期
		/// </summary>
		public static string S_STARTDATE=S_WORKMONTH+"-01";
		/// <summary>
		/// 考勤月份的结束日期
		/// </summary>
		public static string S_ENDDATE=S_WORKMONTH+"-"+DateTime.DaysInMonth(DateTime.Now.Year,DateTime.Now.Month);

		public GlobalParam()
		{
		}
	}
}
