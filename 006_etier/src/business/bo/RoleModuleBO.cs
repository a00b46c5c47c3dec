using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// Summary description for RoleModuleBO.
	/// </summary>
	public class RoleModuleBO:DefaultRoleModuleBO, BusinessInterface
	{
		/// <summary>
		/// Empty constructor. All behaviour comes from DefaultRoleModuleBO.
		/// </summary>
		public RoleModuleBO()
		{
		}
	}
}
