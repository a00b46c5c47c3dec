/*
 * Declares a contract extending BusinessInterface and BaseBI with nineteen read-write string
 * properties. Quantities, prices, the amount, start and end times, status and priority are all
 * exposed as text rather than as numeric or date types, so parsing and formatting lie outside this
 * contract.
 */
namespace salary.business.bi
{
    using etier.business;
    using etier.business.common;

	/// <summary>
	/// BI interface for worktask.
	/// </summary>
	public interface DefaultWorkTaskBI : BusinessInterface, BaseBI
	{	
		#region Property
		
		string WORKTASKID
		{
			get;
			set;
		}

		string PRODUCEPLANNO
		{
			get;
			set;
		}

		string PRODUCTNO
		{
			get;
			set;
		}

		string PRODUCTNAME
		{
			get;
			set;
		}

		string WORKPROCEDURENO
		{
			get;
			set;
		}

		string WORKPROCEDURENAME
		{
			get;
			set;
		}

		string EMPLOYEEID
		{
			get;
			set;
		}

		/// <summary>
		/// Holds a single string despite the plural name, and the interface sets no format for
		/// combining several values in it.
		/// </summary>
		string PREWORKTASKIDS
		{
			get;
			set;
		}

		string QUANTITY
		{
			get;
			set;
		}

		string BADQUANTITY
		{
			get;
			set;
		}

		string UNITPRICE
		{
			get;
			set;
		}

		string BADPRICE
		{
			get;
			set;
		}

		/// <summary>
		/// AMOUNT is its own settable string, and nothing in this contract ties it to QUANTITY,
		/// UNITPRICE or the bad-quantity and bad-price values.
		/// </summary>
		string AMOUNT
		{
			get;
			set;
		}

		string STARTTIME
		{
			get;
			set;
		}

		string ENDTIME
		{
			get;
			set;
		}

		string STATUS
		{
			get;
			set;
		}

		string DISPATCHER
		{
			get;
			set;
		}

		string AUDITOR
		{
			get;
			set;
		}

		string PRIORITY
		{
			get;
			set;
		}

		#endregion
	}
}
