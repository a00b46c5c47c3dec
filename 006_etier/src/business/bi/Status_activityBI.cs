/*
 * Adds two DataView queries, each taking its condition as a raw string.
 */
using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Status_activity业务对象的接口定义
	/// </summary>
	public interface Status_activityBI:DefaultStatus_activityBI,BusinessInterface
	{
		DataView QueryStatusByCondition(string condition);
		DataView QueryActivityByCondition(string condition);
	}
}
