/*
 * Declares a part-time job record over BusinessInterface and BaseBI that links EMPLOYEEID to a
 * DEPTID and POSITIONNAME from STARTDATE to ENDDATE, with an ACCOUNTID. All fields are read-write
 * strings.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfParttimejobBI 的摘要说明。
	/// </summary>
	public interface DefaultParttimejobBI : BusinessInterface, BaseBI
	{
		string PARTTIMEJOBID
		{
			get;set;
		}

		string EMPLOYEEID
		{
			get;set;
		}

		string DEPTID
		{
			get;set;
		}

		string POSITIONNAME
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

		string ACCOUNTID
		{
			get;set;
		}

		string DESCRIPTION
		{
			get;set;
		}

	}
}
