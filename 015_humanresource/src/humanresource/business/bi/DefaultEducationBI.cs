/*
 * Declares one education entry over BusinessInterface and BaseBI, keyed by EDUCATIONID and linked
 * to an employee by EMPLOYEEID. STARTDATE and ENDDATE are strings.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfEducationBI 的摘要说明。
	/// </summary>
	public interface DefaultEducationBI : BusinessInterface, BaseBI
	{
		string EDUCATIONID
		{
			get;set;
		}

		string EMPLOYEEID
		{
			get;set;
		}

		string STARTDATE
		{
			get;set;
		}

		string ENDDATE
		{
			get;set;
		}

		string DEGREE
		{
			get;set;
		}

		string SHOOLNAME
		{
			get;set;
		}

		string MAJOR
		{
			get;set;
		}

		string DESCRIPTION
		{
			get;set;
		}

	}
}
