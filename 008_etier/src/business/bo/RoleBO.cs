using etier.db;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// RoleBO 的摘要说明。
	/// </summary>
	public class RoleBO:DefaultRoleBO,RoleBI,BusinessInterface
	{
	}
}
