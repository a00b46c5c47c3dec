/*
 * Declares a fee record per employee over BusinessInterface and BaseBI. EMPLOYEEFEESMONTH,
 * WATERFEES, ELECFEES and MANAGEFEES are strings, so they must be parsed before any arithmetic.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfEmployeeFeesBI 的摘要说明。
	/// </summary>
	public interface DefaultEmployeeFeesBI : BusinessInterface, BaseBI
	{
		string EMPLOYEEFEESID
		{
			get;set;
		}

		string EMPLOYEEFEESMONTH
		{
			get;set;
		}

		string EMPLOYEEID
		{
			get;set;
		}

		string WATERFEES
		{
			get;set;
		}

		string ELECFEES
		{
			get;set;
		}

		string MANAGEFEES
		{
			get;set;
		}

		string DESCRIPTION
		{
			get;set;
		}

	}
}
