/*
 * StatisticsBO adds no members of its own; all its behavior comes from DefaultStatisticsBO.
 */
using etier.business.bi;
using etier.db;

namespace etier.business.bo
{
	/// <summary>
	/// Description:  StatisticsBO实现StatisticsBI业务逻辑。
	/// </summary>
	public class StatisticsBO:DefaultStatisticsBO, BusinessInterface
	{
		public StatisticsBO()
		{
		}
	}
}
