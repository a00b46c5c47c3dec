/*
 * Declares string properties for one line on a piece-pay card. The line is linked to its card by
 * PIECEPAYCARDID and to a product procedure by PRODUCTPROCEDUREID.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultPiecepayDetail.
	/// </summary>
	public interface DefaultPiecepayDetailBI : BusinessInterface, etier.business.common.BaseBI
	{
		string PIECEPAYDETAILID{get;set;}
		string PIECEPAYCARDID{get;set;}
		string PIECEPAYDETAILDATE{get;set;}
		string PRODUCTPROCEDUREID{get;set;}
		string UNITPRICE{get;set;}
		string BADPRICE{get;set;}
		string QUANTITY{get;set;}
		string BADQUANTITY{get;set;}
		string ADJUSTCAUSE{get;set;}
		string ADJUSTPRICE{get;set;}
		/// <summary>
		/// TOTAL is a stored string, and nothing here derives it from the prices, quantities or
		/// adjustment, so implementers must keep it in step with them.
		/// </summary>
		string TOTAL{get;set;}
		string DESCRIPTION{get;set;}
	}

}
