/*
 * Describes a link between a status and an activity, and Status_activityBI, which queries statuses
 * or activities by a condition string whose format the interface leaves open.
 */
using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	public interface DefaultStatus_activityBI:BusinessInterface,BaseBI
	{
		string STATUS_ACTIVITYID
		{
			get;
			set;
		}
		string STATUSID
		{
			get;
			set;
		}
		string ACTIVITYID
		{
			get;
			set;
		}
	}

	public interface Status_activityBI:DefaultStatus_activityBI,BusinessInterface
	{
		DataView QueryStatusByCondition(string condition);
		DataView QueryActivityByCondition(string condition);
	}
}
