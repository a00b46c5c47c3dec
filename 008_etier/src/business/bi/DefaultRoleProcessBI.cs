/*
 * Describes a role-to-process link; RoleProcessBI adds process access checks for a role.
 */
using System.Web.Security;
using etier.business.common;
using etier.business.bi;
using etier.db;
using etier.util;

namespace etier.business.bi
{
	public interface DefaultRoleProcessBI:BusinessInterface,BaseBI
	{
		string ROLEPROCESSID
		{
			get;
			set;
		}
		string ROLEID
		{
			get;
			set;
		}
		string PROCESSID
		{
			get;
			set;
		}
	}

	public interface RoleProcessBI:DefaultRoleProcessBI,BusinessInterface
	{
		/// <summary>
		/// All three overloads take strings, so arity chooses: CanRoleAccessProcess(r, p) uses a
		/// process id, three strings use module and process names, four add an id value.
		/// </summary>
		bool CanRoleAccessProcess(string roleid, string modulename, string processname);
		bool CanRoleAccessProcess(string roleid, string modulename, string processname, string idvalue);
		bool CanRoleAccessProcess(string roleid, string processid);
		bool IsSetPrivilege(string roleid);
	}
}
