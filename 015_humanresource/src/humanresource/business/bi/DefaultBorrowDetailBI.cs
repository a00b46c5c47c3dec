/*
 * Declares one line of a borrow over BusinessInterface and BaseBI, tied to its header through
 * BORROWID. UNITS, PRICE, AMOUNT, TOTAL, NEEDRETURN, HASRETURN and RETURNDATE are all strings, so
 * any arithmetic or parsing happens in implementations or callers.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfBorrowDetailBI 的摘要说明。
	/// </summary>
	public interface DefaultBorrowDetailBI : BusinessInterface, BaseBI
	{
		string BORROWDETAILSID
		{
			get;set;
		}

		string BORROWID
		{
			get;set;
		}

		string RESID
		{
			get;set;
		}

		string RESOURCENAME
		{
			get;set;
		}

		string UNITS
		{
			get;set;
		}

		string PRICE
		{
			get;set;
		}

		string AMOUNT
		{
			get;set;
		}

		string TOTAL
		{
			get;set;
		}

		string NEEDRETURN
		{
			get;set;
		}

		string HASRETURN
		{
			get;set;
		}

		string RETURNDATE
		{
			get;set;
		}

		string DESCRIPTION
		{
			get;set;
		}

	}
}
