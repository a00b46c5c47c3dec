/*
 * Declares the borrow header record over BusinessInterface and BaseBI. Every field, BORROWDATE and
 * STATUS included, is a read-write string, and DefaultBorrowDetailBI rows also carry its BORROWID.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfBorrowBI 的摘要说明。
	/// </summary>
	public interface DefaultBorrowBI : BusinessInterface, BaseBI
	{
		string BORROWID
		{
			get;set;
		}

		string EMPLOYEEID
		{
			get;set;
		}

		string EMPLOYEENO
		{
			get;set;
		}

		string EMPLOYEENAME
		{
			get;set;
		}

		string WAREHOUSEMAN
		{
			get;set;
		}

		string ASSESSOR
		{
			get;set;
		}

		string BORROWDATE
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
