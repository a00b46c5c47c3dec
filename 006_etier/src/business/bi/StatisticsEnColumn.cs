/*
 * Lower-case English names for the five Statistics columns. Columns keeps the same order as
 * StatisticsCnColumn.Columns, so equal indexes name one field.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Statistics实体类的属性的英文列名
	/// </summary>
	public struct StatisticsEnColumn
	{
		public const string STATISTICSID = "statisticsid";
		public const string STATNAME = "statname";
		public const string QUERYNAME = "queryname";
		public const string TABLENAME = "tablename";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[]{ STATISTICSID, STATNAME, QUERYNAME, TABLENAME, DESCRIPTION };
	}
}
