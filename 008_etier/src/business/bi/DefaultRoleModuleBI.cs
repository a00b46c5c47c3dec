/*
 * Describes a role-to-module link and, in RoleModuleBI, queries and access checks for a role
 * against a URL or a module.
 */
using System.Data;
using System.Web.Security;

using etier.business.common;
using etier.business.bi;
using etier.db;
using etier.util;

namespace etier.business.bi
{
	public interface DefaultRoleModuleBI:BusinessInterface,BaseBI
	{
		string ROLEMODULEID
		{
			get;
			set;
		}
		string ROLEID
		{
			get;
			set;
		}
		string MODULEID
		{
			get;
			set;
		}
	}

	public interface RoleModuleBI:DefaultRoleModuleBI,BusinessInterface
	{
        DataView QueryByRoleID(string roleid);
		bool CanRoleAccessUrl(string roleid, string url);
		/// <summary>
		/// Both overloads take only strings, so the argument count picks one: two strings mean a
		/// module id, three mean parent and module names.
		/// </summary>
		bool CanRoleAccessModule(string roleid, string moduleid );
		bool CanRoleAccessModule(string roleid, string parentmodulename, string modulename );

	}
}
