/*
 * Decides whether a role may use a module, looked up by module ID, by parent and module name, or
 * by URL. Every path ends in the two-argument CanRoleAccessModule. That method grants access when
 * the role has a row for the module or has no rows at all. Module lookups go through a module
 * component, which the name-based check also uses to register modules it cannot find.
 */
using System.Data;
using etier.util;
using etier.db;
using etier.business.bi;

namespace etier.business.bo
{
    /// <summary>
    /// 角色操作模块管理BO
    /// </summary>
    public class RoleModuleBO : DefaultRoleModuleBO
    {
        #region 成员变量
        /// <summary>
        /// 模块接口
        /// </summary>
        private etier.business.bi.ModuleBI _modulebi = ABusinessFactory.BusinessFactory.CreateModuleBI();
        #endregion

        /// <summary>
        /// 根据角色编号检索该角色权限列表
        /// </summary>
        /// <param name="roleid">角色编号</param>
        /// <returns>权限信息列表</returns>
        public DataView QueryByRoleID(string roleid)
        {
            // A null or empty roleid leaves the condition null, and it is passed to
            // QueryByCondition unchanged.
            string strWhere = null;
            if (roleid != null && roleid.Length != 0)
            {
                strWhere = "roleid='" + SqlText.Escape(roleid) + "'";
            }
            return this.QueryByCondition(strWhere);
        }

        /// <summary>
        /// 检索用户角色是否可以访问指定模块
        /// 用户角色如果在RoleModule中不包括指定模块则认为该用户角色不能访问该模块
        /// </summary>
        /// <param name="roleid">角色编号</param>
        /// <param name="moduleid">模块编号</param>
        /// <returns>成功返回true</returns>
        public bool CanRoleAccessModule(string roleid, string moduleid)
        {
            if (roleid == null || roleid.Length == 0 || moduleid==null|| moduleid.Length==0)
            {
                return false;
            }
            string strWhere = "roleid='" + SqlText.Escape(roleid) + "' and moduleid='"+SqlText.Escape(moduleid)+"'";
            // Example: a role with rows only for modules 2 and 5 that asks for module 3 gets 0
            // here and 2 below, so access is denied.
            int count=this.GetCountByCondition(strWhere);
            if(count>0)//存在记录则可访问
            {
                return true;
            }
            //检查该用户角色定义总数
            count=this.GetCountByCondition("roleid='" + SqlText.Escape(roleid) + "'");
            // A role with no rows at all is treated as unrestricted.
            if(count==0)//如果为0则为默认内置角色,可访问
            {
                return true;
            }
            return false;
        }

        public bool CanRoleAccessModule(string roleid,string parentmodulename, string modulename)
        {
            // The parent is found by name and the first match is used; an unknown parent name
            // grants access.
            DataView dv = this._modulebi.QueryByCondition("modulename='" + SqlText.Escape(parentmodulename) + "'");
            if (dv != null && dv.Count > 0)
            {
                string parentmoduleid = dv[0]["moduleid"].ToString();
                // The child must sit under that parent, so a module with the same name under a
                // different parent does not match.
                dv = this._modulebi.QueryByCondition("modulename='" + SqlText.Escape(modulename) + "' and parentmoduleid='" + SqlText.Escape(parentmoduleid) + "'");
                if (dv != null && dv.Count > 0)
                {
                    string moduleid = dv[0]["moduleid"].ToString();
                    if(!this.CanRoleAccessModule(roleid,moduleid))
                    {
                        return false;
                    }
                }
                else
                {
                    // An unknown child is registered under the parent and the result of the insert
                    // becomes the answer, so the first request for a new module succeeds whenever
                    // the insert does. These values stay set on the shared module component
                    // afterwards.
                    this._modulebi.MODULENAME = modulename;
                    this._modulebi.PARENTMODULEID = parentmoduleid;
                    return this._modulebi.Insert();
                }
            }
            return true;
        }

        /// <summary>
        /// 检索用户角色是否可以访问指定URL
        /// 用户角色如果在RoleModule中不包括指定URL则认为该用户角色不能访问该URL
        /// </summary>
        /// <param name="roleid">角色编号</param>
        /// <param name="url">URL</param>
        /// <returns>成功返回true</returns>
        public bool CanRoleAccessUrl(string roleid, string url)
        {
            if (roleid == null || roleid.Length == 0)
            {
                return false;
            }
            if (url == null || url.Length == 0)
            {
                // An empty URL points to no module, so access is allowed.
                return true;//如果对应模块为空，则说明系统默认可以访问
            }
            string strWhere = "url='" + SqlText.Escape(url) + "'";
            DataView dv = this._modulebi.QueryByCondition(strWhere);
            if (dv == null || dv.Count == 0)
            {
                // A URL that maps to no module is open to any role with a non-empty ID.
                return true;//如果对应模块为空，则说明系统默认可以访问
            }
            // The first module with this URL decides the answer.
            string moduleid = dv[0]["moduleid"].ToString();
            return this.CanRoleAccessModule(roleid, moduleid);
        }
    }
}
