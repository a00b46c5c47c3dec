/*
 * Decides whether a role may use a module or a URL, based on role-module rows and the module table
 * reached through _modulebi. A role with no module rows at all is allowed everything. Modules or
 * URLs not found in the module table are allowed too. The three-argument check also inserts a
 * missing child module under a known parent.
 */
using System.Data;

using etier.business.bi;
using etier.business.common;
using etier.db;

namespace etier.business.bo
{
	/// <summary>
	/// RoleModuleBO 的摘要说明。
	/// </summary>
	public class RoleModuleBO:DefaultRoleModuleBO,RoleModuleBI,BusinessInterface
	{
		#region public method for custom
		public DataView QueryByRoleID(string roleid)
		{
			string strWhere = null;
			// A null or empty roleid passes a null condition, which leaves the filtering to
			// QueryByCondition.
			if(roleid != null && roleid.Length > 0)
				strWhere = "roleid='" + SqlText.Escape(roleid) + "'";
			
			return this.QueryByCondition(strWhere);
		}

		public bool CanRoleAccessModule(string roleid, string moduleid)
		{
			if(roleid == null || roleid.Length == 0 || moduleid == null || moduleid.Length == 0)
				return false;

			string strCondition = "roleid='" + SqlText.Escape(roleid) + "' and moduleid='" + SqlText.Escape(moduleid) + "'";
			// An explicit grant is checked first and wins.
			int count = this.GetCountByCondition(strCondition);
			if(count > 0)
				return true;

			//角色未设定任何模块权限时允许访问
			count = this.GetCountByCondition("roleid='" + SqlText.Escape(roleid) + "'");
			// Access is refused only when the role has rows but none for this module. For example,
			// a role with rows for modules 1 and 2 that asks for module 3 gets false.
			if(count == 0)
				return true;
			
			return false;
		}

		/// <summary>
		/// 用户是否有某一模块的权限
		/// </summary>
		/// <param name="roleid">角色ID</param>
		/// <param name="parentmodulename">父模块名，若库中不存在，则返回true</param>
		/// <param name="modulename">当前模块名，若库中不存在，则插入并返回true。</param>
		/// <returns>是否有权</returns>
		public bool CanRoleAccessModule(string roleid,string parentmodulename, string modulename)
		{
			// An unknown parent name skips every check and returns true.
			DataView dv = _modulebi.QueryByCondition("modulename='" + SqlText.Escape(parentmodulename) + "'");
			if(dv != null && dv.Count > 0)
			{
				string parentmoduleid = dv[0]["moduleid"].ToString();
				dv = _modulebi.QueryByCondition("modulename='" + SqlText.Escape(modulename) + "' and parentmoduleid='" + SqlText.Escape(parentmoduleid) + "'");
				if(dv != null && dv.Count > 0)
				{
					string moduleid = dv[0]["moduleid"].ToString();
					// Only a refusal returns early; granted access falls through to the final
					// true.
					if(!this.CanRoleAccessModule(roleid,moduleid))
					{
						return false;
					}
					
				}
				else
				{
					// _modulebi is a field shared across calls, so its properties carry over
					// between calls. The result of Insert is returned as the access answer.
					_modulebi.MODULENAME = modulename;
					_modulebi.PARENTMODULEID = parentmoduleid;
					return _modulebi.Insert();
				}
			}
			return true;
		}

		public bool CanRoleAccessUrl(string roleid,string url)
		{
			// A missing role is refused, while a missing URL, or one not found in the module
			// table, is allowed.
			if(roleid == null || roleid.Length == 0) return false;
			if(url == null || url.Length == 0) return true;
			
			string condition = "url='" + SqlText.Escape(url) + "'";
			DataView dv = _modulebi.QueryByCondition(condition);
			if(dv == null || dv.Count == 0) return true;
			else
			{
				// Only the first module with that URL is checked.
				string moduleId = dv[0]["moduleid"].ToString();
				return CanRoleAccessModule(roleid,moduleId);
			}
		}
		#endregion

		/// <summary>
		/// Created once per instance by the business factory and shared by all the checks above.
		/// </summary>
		private ModuleBI _modulebi = ABusinessFactory.BusinessFactory.CreateModuleBI();
	}
}
