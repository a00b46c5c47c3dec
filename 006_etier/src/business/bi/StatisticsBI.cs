/*
 * Adds a DataView query by id and a lookup by name that returns bool.
 */
using etier.business.common;
using System.Data;

namespace etier.business.bi
{
	/// <summary>
	/// Statistics业务对象的接口定义
	/// </summary>
	public interface StatisticsBI:DefaultStatisticsBI,BusinessInterface
	{
		DataView GetStatItemsById(string strId);
		bool RetrieveByStatName(string strName);
	}
}
