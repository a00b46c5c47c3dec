/*
 * Static entry point for role permission checks: each call goes to a role-module or role-process
 * business object, created once through the business factory and shared by every caller.
 */
using etier.business;
using etier.business.bi;
using etier.business.Base;


namespace etier.privilege
{
	public class PrivilegeHelper
	{
		public PrivilegeHelper()
		{
		}

		public const string ERRORMESSAGE="你无权访问此功能，请联系管理员！";
		private static RoleModuleBI s_rolemodule=ABusinessFactory.BusinessFactory.CreateRoleModuleBI();
		private static RoleProcessBI s_roleprocess=ABusinessFactory.BusinessFactory.CreateRoleProcessBI();

		public static bool CanRoleAccessProcess(string roleid, string modulename, string processname)
		{
			return s_roleprocess.CanRoleAccessProcess(roleid,modulename,processname);
		}

		public static bool CanRoleAccessModule(string roleid, string parentmodule, string module)
		{
			return s_rolemodule.CanRoleAccessModule(roleid,parentmodule,module);
		}
	}
}
