namespace att.util
{
	/// <summary>
	/// QueryName 查询名称
	/// </summary>
	public class QueryName
	{
		/// <summary>
		/// AttDailyReport表的查询名称
		/// </summary>
		public const string DAILYREPORTQUERY="日报表查询";

		/// <summary>
		/// AttMonthReport表的查询名称
		/// </summary>
		public const string MONTHREPORTQUERY="月报表查询";
	}
}
