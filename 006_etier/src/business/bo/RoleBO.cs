using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// Description:  RealeBO实现RoleBI的业务逻辑。
	/// </summary>
	public class RoleBO:DefaultRoleBO, BusinessInterface
	{
		/// <summary>
		/// Empty constructor. All behaviour comes from DefaultRoleBO.
		/// </summary>
		public RoleBO()
		{
		}
	}
}
