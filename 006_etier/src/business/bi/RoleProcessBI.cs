/*
 * Adds an access check overloaded to take either module and process names or a single process id.
 */
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// RoleProcessBI业务对象的接口定义
	/// </summary>
	public interface RoleProcessBI:DefaultRoleProcessBI,BusinessInterface
	{
		bool CanRoleAccessProcess(string roleid,string modulename,string processname);
		
		bool CanRoleAccessProcess(string roleid,string processid);
	}
}
