/*
 * Adds two DataView queries; QueryResult takes five plain strings, including a function, grouping
 * fields and a condition.
 */
using System.Data;

using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// StatItem业务对象的接口定义
	/// </summary>
	public interface StatItemBI:DefaultStatItemBI,BusinessInterface
	{
		DataView QueryByStatisticsId(string strStatid);
		DataView QueryResult(string itemid,string function,string groupname,string groupfield,string condition);
	}
}
