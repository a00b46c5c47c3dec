/*
 * Decides whether a role may run a process, looked up by process ID or by module and process name.
 * The name-based overload finds the module, then the process inside it, and passes the process ID
 * to the ID overload. The rules match RoleModuleBO: a role with a matching row, or with no rows at
 * all, is allowed.
 */
using System.Data;
using etier.util;
using etier.db;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// 角色操作处理程序管理BO
	/// </summary>
	public class RoleProcessBO : DefaultRoleProcessBO
	{
        /// <summary>
        /// 模块接口
        /// </summary>
        private etier.business.bi.ModuleBI _modulebi = ABusinessFactory.BusinessFactory.CreateModuleBI();
        /// <summary>
        /// 处理程序接口
        /// </summary>
        private etier.business.bi.ProcessBI _processbi = ABusinessFactory.BusinessFactory.CreateProcessBI();		

        public bool CanRoleAccessProcess(string roleid, string modulename, string processname)
        {
            // An unknown module name grants access with no further checks.
            DataView dv = this._modulebi.QueryByCondition("modulename='" + SqlText.Escape(modulename) + "'");
            if (dv != null && dv.Count > 0)
            {
                string moduleid = dv[0]["moduleid"].ToString();
                // The process is looked up inside the module just found, so a process with the
                // same name in another module does not match.
                dv = this._processbi.QueryByCondition("moduleid='" + SqlText.Escape(moduleid) + "' and processname='" + SqlText.Escape(processname) + "'");
                if (dv != null && dv.Count > 0)
                {
                    string processid = dv[0]["processid"].ToString();
                    // With two string arguments this calls the ID overload, passing the process
                    // ID.
                    if (!this.CanRoleAccessProcess(roleid, processid))
                    {
                        return false;
                    }
                }
                else
                {
                    // An unknown process is registered under the module and the result of the
                    // insert is returned, so a new process is allowed whenever the insert
                    // succeeds.
                    this._processbi.PROCESSNAME = processname;
                    this._processbi.MODULEID = moduleid;
                    return this._processbi.Insert();
                }
            }
            return true;
        }

        /// <summary>
        /// 检索用户角色是否可以访问指定处理程序
        /// </summary>
        /// <param name="roleid">角色编号</param>
        /// <param name="processid">处理程序编号</param>
        /// <returns>成功返回true</returns>
        public bool CanRoleAccessProcess(string roleid, string processid)
        {
            if (roleid == null || roleid.Length == 0 || processid == null || processid.Length == 0)
            {
                return false;
            }
            string strWhere = "roleid='" + SqlText.Escape(roleid) + "' and processid='" + SqlText.Escape(processid) + "'";
            // Example: a role with rows only for processes 4 and 9 that asks for process 6 gets 0
            // here and 2 below, so it is denied.
            int count = this.GetCountByCondition(strWhere);
            if (count > 0)//存在记录则可访问
            {
                return true;
            }
            //检查该用户角色定义总数
            count = this.GetCountByCondition("roleid='" + SqlText.Escape(roleid) + "'");
            // A role with no rows at all is treated as unrestricted.
            if (count == 0)//如果为0则为默认内置角色,可访问
            {
                return true;
            }
            return false;
        }
	}
}
