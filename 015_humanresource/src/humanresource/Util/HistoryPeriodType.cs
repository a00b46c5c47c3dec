/*
 * Period choices for history statistics: monthly, yearly, or a selected date.
 */
namespace HumanResource.Util
{
	/// <summary>
	/// 月历史记录统计类型
	/// </summary>
	public class HistoryPeriodType
	{
		public const string MONTHLY = "月份"; 
		public const string YEARLY = "年度" ;
		public const string SELECTDATE = "选择日期";
		public static readonly string[] Types=new string[] {MONTHLY,YEARLY,SELECTDATE} ; 
	}
}
