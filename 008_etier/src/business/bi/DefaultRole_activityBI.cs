/*
 * Declares a link record joining a role to an activity by their ids.
 */
using etier.business.common;

namespace etier.business.bi
{
	public interface DefaultRole_activityBI:BusinessInterface,BaseBI
	{
		string ROLE_ACTIVITYID
		{
			get;
			set;
		}
		string ROLEID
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
}
