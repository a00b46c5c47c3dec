/*
 * Answers role permission checks for processes and modules through static business objects that
 * are created once from the factory. A login whose user name is "admin" passes every check.
 * Process checks made by that user are written to the operation log and return true, while module
 * checks return true without logging. All other users are passed on to the role-process or
 * role-module object.
 */
using System;
using System.Windows.Forms;
using etier.business.bi;
using etier.business;
using etier.util.system;

namespace etier.privilege
{
	/// <summary>
	/// 角色权限检查帮助类
	/// </summary>
	public class PrivilegeHelper
	{
		private static RoleModuleBI s_rolemodule = ABusinessFactory.BusinessFactory.CreateRoleModuleBI();
		private static RoleProcessBI s_roleprocess = ABusinessFactory.BusinessFactory.CreateRoleProcessBI();
		/// <summary>
		/// One log object is shared by every call, and each admin process check overwrites its
		/// fields before Insert.
		/// </summary>
		private static OperateLogBI _operlogbi = ABusinessFactory.BusinessFactory.CreateOperateLogBI();

		public const string ERRORMESSAGE = "你无权访问此功能，请联系管理员！";
		public static bool CanRoleAccessProcess(string roleid
			,string modulename,string processname)
		{
			if(AppGlobalParams.loginBI != null && AppGlobalParams.loginBI.Username == "admin")
			{
				_operlogbi.MODULENAME = modulename;
				// The timestamp is written as year-month-day then 24-hour time, down to seconds.
				_operlogbi.OPERATEDATE = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				_operlogbi.OPERATEUSER = "admin";
				_operlogbi.PROCESSNAME = processname;
				_operlogbi.Insert();

				return true;
			}
			// Passes null as the id value, the same as the four-argument overload called with no
			// record id.
			return s_roleprocess.CanRoleAccessProcess(roleid,modulename,processname,null);
		}

		public static bool CanRoleAccessProcess(string roleid
			,string modulename,string processname, string idvalue)
		{
			if(AppGlobalParams.loginBI != null && AppGlobalParams.loginBI.Username == "admin")
			{
				_operlogbi.IDVALUE = idvalue;
				_operlogbi.MODULENAME = modulename;
				_operlogbi.OPERATEDATE = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				_operlogbi.OPERATEUSER = "admin";
				_operlogbi.PROCESSNAME = processname;
				_operlogbi.Insert();

				return true;
			}
			return s_roleprocess.CanRoleAccessProcess(roleid,modulename,processname,idvalue);
		}

		public static bool CanRoleAccessModule(string roleid,string parentmodule,string module)
		{
			if(AppGlobalParams.loginBI != null && AppGlobalParams.loginBI.Username == "admin")
			{
				return true;
			}
			return s_rolemodule.CanRoleAccessModule(roleid,parentmodule,module);
		}
	}
}
