/*
 * Declares an employee record over BusinessInterface and BaseBI keyed by EMPLID, with WORKID,
 * CARDID and DEPTID beside it. TEAMID, SHIFTID, RULEID and WEEKENDID hold other IDs. CANUSEDOOR,
 * HOLIDAYENABLE, CANUSEEQU, LEAVEYN and the dates are read-write strings that callers must parse.
 * LASTOPERID and LASTOPERDATE sit among the data fields.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfHREmployeeBI 的摘要说明。
	/// </summary>
	public interface DefaultHREmployeeBI : BusinessInterface, BaseBI
	{
		string EMPLID
		{
			get;set;
		}

		string WORKID
		{
			get;set;
		}

		string CARDID
		{
			get;set;
		}

		string DEPTID
		{
			get;set;
		}

		string EMPLNAME
		{
			get;set;
		}

		string SEX
		{
			get;set;
		}

		string MARRIED
		{
			get;set;
		}

		string IDENTITYID
		{
			get;set;
		}

		string CANUSEDOOR
		{
			get;set;
		}

		string OPERATETYPE
		{
			get;set;
		}

		string PASSWORD
		{
			get;set;
		}

		string TEAMID
		{
			get;set;
		}

		string SHIFTID
		{
			get;set;
		}

		string RULEID
		{
			get;set;
		}

		string WEEKENDID
		{
			get;set;
		}

		string HOLIDAYENABLE
		{
			get;set;
		}

		string CANUSEEQU
		{
			get;set;
		}

		string ENTRYDATE
		{
			get;set;
		}

		string LEAVEYN
		{
			get;set;
		}

		string LEAVEDATE
		{
			get;set;
		}

		string REMARK
		{
			get;set;
		}

		string LASTOPERID
		{
			get;set;
		}

		string LASTOPERDATE
		{
			get;set;
		}

		string FORMALDATE
		{
			get;set;
		}

		string BIRTHDAY
		{
			get;set;
		}

		string TMPADDRESS
		{
			get;set;
		}

		string TMPID
		{
			get;set;
		}

		string HOMEADDRESS
		{
			get;set;
		}

		string CONTACT
		{
			get;set;
		}

	}
}
