using etier.db;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// OrgLevelBO 的摘要说明。
	/// </summary>
	public class OrgLevelBO:DefaultOrgLevelBO,OrgLevelBI,BusinessInterface
	{
	}
}
