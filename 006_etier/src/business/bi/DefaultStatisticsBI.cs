/*
 * Declares a statistics definition's five string properties, matching StatisticsEnColumn.
 */
namespace etier.business.bi
{
	/// <summary>
	/// DefaultStatisticsBI 的摘要说明。
	/// </summary>
	public interface DefaultStatisticsBI:BusinessInterface
	{
		//Properties Access Methods
		string STATISTICSID
		{
			get;
			set;
		}
		string STATNAME
		{
			get;
			set;
		}
		string QUERYNAME
		{
			get;
			set;
		}
		string TABLENAME
		{
			get;
			set;
		}
		string DESCRIPTION
		{
			get;
			set;
		}
	}
}
