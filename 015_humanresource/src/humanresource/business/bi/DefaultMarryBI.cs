/*
 * Declares a marriage record over BusinessInterface and BaseBI, keyed by MARRYID and linked to an
 * employee by EMPLOYEEID. ISMARRY, MARRYNUMBER, CHECKUPDATE and the other fields are all
 * read-write strings.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfMarryBI 的摘要说明。
	/// </summary>
	public interface DefaultMarryBI : BusinessInterface, BaseBI
	{
		string MARRYID
		{
			get;set;
		}

		string EMPLOYEEID
		{
			get;set;
		}

		string ISMARRY
		{
			get;set;
		}

		string MARRYNUMBER
		{
			get;set;
		}

		string GOODLENGTH
		{
			get;set;
		}

		string CHECKUPDATE
		{
			get;set;
		}

		string BEARDETAILS
		{
			get;set;
		}

		string BIRTHSTEP
		{
			get;set;
		}

		string DESCRIPTION
		{
			get;set;
		}
	}
}
