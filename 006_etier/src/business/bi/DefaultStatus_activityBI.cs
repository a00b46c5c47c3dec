/*
 * Declares a business interface of three read-write string properties that extends
 * BusinessInterface.
 */
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Description of DefaultStatus_activityBI.
	/// </summary>
	public interface DefaultStatus_activityBI:BusinessInterface
	{
		string STATUS_ACTIVITYID{set; get;}
		string STATUSID{set; get;}
		string ACTIVITYID{set; get;}
	}
}
