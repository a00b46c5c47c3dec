/*
 * Maps the five statistics-table columns to database names and Chinese captions. Both Columns
 * arrays follow the same order, so a caption is found by the index of its database name.
 */
namespace etier.business.bi{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.business.util;
	public struct StatisticsEnColumn{
		public   const string STATISTICSID="statisticsid";
		public   const string STATNAME="statname";
		public   const string QUERYNAME="queryname";
		public   const string TABLENAME="tablename";
		public   const string DESCRIPTION="description";
		/// <summary>
		/// Keep this order in step with StatisticsCnColumn.Columns; "tablename" sits at index 3 in
		/// both lists.
		/// </summary>
		public static readonly string []Columns=new string[]{"statisticsid","statname","queryname","tablename","description"};
	}

	public struct StatisticsCnColumn{
		public   const string STATISTICSID="统计编号";
		public   const string STATNAME="统计名称";
		public   const string QUERYNAME="查询名称";
		public   const string TABLENAME="表名";
		public   const string DESCRIPTION="描述";
		public static readonly string []Columns=new string[]{"统计编号","统计名称","查询名称","表名","描述"};
	}
}
