/*
 * Declares a role record with string id, name and description.
 */
using etier.business.common;

namespace etier.business.bi
{
	public interface DefaultRoleBI:BusinessInterface,BaseBI
	{
		string ROLEID
		{
			get;
			set;
		}
		string ROLENAME
		{
			get;
			set;
		}
		string DESCRIPTION
		{
			get;
			set;
		}
	}
}
