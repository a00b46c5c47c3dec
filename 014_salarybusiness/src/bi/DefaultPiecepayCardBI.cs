/*
 * Declares string properties for a piece-pay card per employee: a card number, a date, a holiday
 * rate and a total. The total is held as text rather than computed.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultPiecepayCard.
	/// </summary>
	public interface DefaultPiecepayCardBI : BusinessInterface, etier.business.common.BaseBI
	{
		string PIECEPAYCARDID{get;set;}
		string EMPLOYEEID{get;set;}
		string PIECEPAYCARDNO{get;set;}
		string PIECEPAYDATE{get;set;}
		string HOLIDAYRATE{get;set;}
		string PIECEPAYTOTAL{get;set;}
	}

}
