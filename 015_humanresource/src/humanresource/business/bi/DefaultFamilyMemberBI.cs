/*
 * Declares a family-member record over BusinessInterface and BaseBI, keyed by FAMILYMEMBERID and
 * linked to an employee by EMPLOYEEID. RELATIONSHIP, WORKPLACE, MEMBERTYPE, BIRTHDAY and the other
 * fields are all read-write strings.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfFamilyMemberBI 的摘要说明。
	/// </summary>
	public interface DefaultFamilyMemberBI : BusinessInterface, BaseBI
	{
		string FAMILYMEMBERID
		{
			get;set;
		}

        //员工ID
		string EMPLOYEEID
		{
			get;set;
		}

		string MEMBERNAME
		{
			get;set;
		}

		string RELATIONSHIP
		{
			get;set;
		}

		string WORKPLACE
		{
			get;set;
		}

		string POSTION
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

		string MEMBERTYPE
		{
			get;set;
		}

		string SEX
		{
			get;set;
		}

		string BIRTHDAY
		{
			get;set;
		}

		string ADDRESS
		{
			get;set;
		}
	}
}
