using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// Summary description for RoleProcessBO.
	/// </summary>
	public class RoleProcessBO:DefaultRoleProcessBO, BusinessInterface
	{
		/// <summary>
		/// Empty constructor. All behaviour comes from DefaultRoleProcessBO.
		/// </summary>
		public RoleProcessBO()
		{
		}
	}
}
