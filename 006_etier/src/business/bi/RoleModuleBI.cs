/*
 * Adds a role-based DataView query and access checks; CanRoleAccessModule is overloaded, taking
 * either a module id or a parent module name plus a module name.
 */
using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// RoleModuleBI业务对象的接口定义
	/// </summary>
	public interface RoleModuleBI:DefaultRoleModuleBI,BusinessInterface
	{
		DataView QueryByRoleID(string roleid);

		bool CanRoleAccessUrl(string roleid,string url);

		bool CanRoleAccessModule(string roleid,string moduleid);

		bool CanRoleAccessModule(string roleid,string parentmodulename,string modulename);
	}
}
