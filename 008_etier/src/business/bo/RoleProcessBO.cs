/*
 * Decides whether a role may use a function of a module and logs each allowed use. The
 * four-argument check resolves the module name to a moduleid and then the module plus function
 * name to a processid, using the shared module and process objects. It hands that id to the
 * two-argument check, which counts rows in this object's own role-function table. The register and
 * log steps set properties on field objects before Insert, so those objects carry state from call
 * to call.
 */
using System;
using System.Data;
using etier.db;
using etier.business.common;
using etier.business.bi;
using etier.util.system;

namespace etier.business.bo
{
    /// <summary>
    /// RoleProcessBO 的摘要说明
    /// </summary>
    public class RoleProcessBO:DefaultRoleProcessBO,RoleProcessBI
    {
        /// <summary>
        /// 检查角色是否能访问模块的某一项功能
        /// </summary>
        /// <param name="roleid"></param>
        /// <param name="modulename"></param>
        /// <param name="processname"></param>
        /// <returns></returns>
        public bool CanRoleAccessProcess(string roleid, string modulename, string processname)
        {
            // Passes null as the related record id, so the log entry gets no IDVALUE.
            return CanRoleAccessProcess(roleid, modulename, processname, null);
        }
        /// <summary>
        /// 检查角色是否能访问模块的某一项功能
        /// </summary>
        /// <param name="roleid"></param>
        /// <param name="modulename"></param>
        /// <param name="processname"></param>
        /// <param name="idvalue">相关主键记录</param>
        /// <returns></returns>
        public bool CanRoleAccessProcess(string roleid, string modulename, string processname, string idvalue)
        {
            //查询某一模块的功能
            DataView dv = _modulebi.QueryByCondition("modulename='" + (modulename ?? "").Replace("'", "''") + "'");
            // An unknown module name skips every check, and the use is logged and allowed.
            if (dv != null && dv.Count > 0)
            {
                string moduleid = dv[0]["moduleid"].ToString();
                dv=_processbi.QueryByCondition("moduleid='" + moduleid.Replace("'", "''") + "' and processname='" + (processname ?? "").Replace("'", "''") + "'");
                if (dv != null && dv.Count > 0)
                {
                    string processid = dv[0]["processid"].ToString();
                    //检查角色是否能访问某一模块下的某一项功能
                    if (!CanRoleAccessProcess(roleid, processid))
                    {
                        // A denied role returns here, before any log entry is written.
                        return false;
                    }
                }
                else
                {
                    // The first request for a function name under a known module registers that
                    // function. It returns the Insert result with no access check and no log
                    // entry.
                    _processbi.PROCESSNAME = processname;
                    _processbi.MODULEID = moduleid;
                    return _processbi.Insert();
                }
            }
            //记录操作日志
            _operlogbi.IDVALUE = idvalue;
            _operlogbi.MODULENAME = modulename;
            _operlogbi.OPERATEDATE = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The log records the globally logged-in user, not the role that was checked.
            _operlogbi.OPERATEUSER= AppGlobalParams.loginBI.Username;
            _operlogbi.PROCESSNAME=processname;
            _operlogbi.Insert();
            return true;
        }
        /// <summary>
        /// 检查角色是否能访问某一功能
        /// </summary>
        /// <param name="roleid"></param>
        /// <param name="processid"></param>
        /// <returns></returns>
        public bool CanRoleAccessProcess(string roleid, string processid)
        {
            if (roleid == null || roleid.Length == 0)
                return false;
            if (processid == null || processid.Length == 0)
                return false;

            string strWhere;
            int count;
            //检查角色是否拥有此功能
            strWhere = "roleid='" + roleid.Replace("'", "''") + "' and processid='" + processid.Replace("'", "''") + "'";
            // Single quotes are doubled inside each literal, so O'Neil becomes 'O''Neil'. A
            // matching role-function row grants access.
            count = GetCountByCondition(strWhere);
            if (count > 0)
            {
                return true;
            }
            //判断角色组是否不受功能控制
            count = GetCountByCondition("roleid='" + roleid.Replace("'", "''") + "'");
            // A role with no rows at all is unrestricted. For example, if role R is granted P1 and
            // P2 and asks for P3, the first count is 0 and this count is 2, so the result is
            // false. A role with no rows gets true.
            if (count == 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 判断角色是否受模块功能控制；
        /// 如果没有任何关于角色的模块受限制设置，就认为此角色不受限制，具有相应的模块所有功能。
        /// 如果有模块受限设置，但关于某一模块无此角色的授权设置，则此角色受模块功能限制，不具有功能。
        /// </summary>
        /// <param name="roleid"></param>
        /// <returns></returns>
        public bool IsSetPrivilege(string roleid)
        {
            if (roleid == null || roleid.Length == 0)
                return false;
            int count;
            //检查角色是否拥有此功能
            string strWhere = "roleid='" + roleid.Replace("'", "''") + "'";
            // True once the role has any row, which is the case where the two-argument check
            // denies functions that are not granted.
            count = GetCountByCondition(strWhere);
            if (count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Created once per instance through the business factory and reused by every lookup and
        /// insert above.
        /// </summary>
        private ModuleBI _modulebi = ABusinessFactory.BusinessFactory.CreateModuleBI();
        private ProcessBI _processbi = ABusinessFactory.BusinessFactory.CreateProcessBI();
        private OperateLogBI _operlogbi = ABusinessFactory.BusinessFactory.CreateOperateLogBI();
    }
}
