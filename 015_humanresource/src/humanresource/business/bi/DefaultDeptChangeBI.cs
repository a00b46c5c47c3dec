/*
 * Declares a department-change record over BusinessInterface and BaseBI. CHANGEDATE, CHANGETYPE
 * and OPERATOR sit beside department values such as DEPTID, DEPTNAME, PARENTDEPTID, MANAGER,
 * PARENTMANAGER and TELEPHONE, all as read-write strings.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfDeptChangeBI 的摘要说明。
	/// </summary>
	public interface DefaultDeptChangeBI : BusinessInterface, BaseBI
	{
		string DEPTCHANGEID
		{
			get;set;
		}

		string CHANGEDATE
		{
			get;set;
		}

		string CHANGETYPE
		{
			get;set;
		}

		string OPERATOR
		{
			get;set;
		}

		string DEPTID
		{
			get;set;
		}

		string DEPTNAME
		{
			get;set;
		}

		string PARENTDEPTID
		{
			get;set;
		}

		string MANAGER
		{
			get;set;
		}

		string PARENTMANAGER
		{
			get;set;
		}

		string TELEPHONE
		{
			get;set;
		}

		string DESCRIPTION
		{
			get;set;
		}

		string STATUS
		{
			get;set;
		}

	}
}
