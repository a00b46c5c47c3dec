/*
 * Chinese names for the five Statistics columns. Columns keeps the same order as
 * StatisticsEnColumn.Columns, so equal indexes name one field.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Statistics实体类的属性的中文列名
	/// </summary>
	public struct StatisticsCnColumn
	{
		public const string STATISTICSID = "统计编号";
		public const string STATNAME = "统计名称";
		public const string QUERYNAME = "查询名称";
		public const string TABLENAME = "表名";
		public const string DESCRIPTION = "描述";
		public static readonly string[] Columns = new string[]{ STATISTICSID, STATNAME, QUERYNAME, TABLENAME, DESCRIPTION };
	}
}
