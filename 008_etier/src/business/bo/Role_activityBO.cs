using etier.db;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// Role_activityBO 的摘要说明。
	/// </summary>
	public class Role_activityBO:DefaultRole_activityBO,Role_activityBI,BusinessInterface
	{
	}
}
