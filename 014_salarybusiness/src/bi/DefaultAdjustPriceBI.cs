using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultAdjustPrice.
	/// </summary>
	public interface DefaultAdjustPriceBI : BusinessInterface, etier.business.common.BaseBI
	{
		/// <summary>
		/// The price is held as text like every other field, so callers convert it before doing
		/// arithmetic.
		/// </summary>
		string ADJUSTPRICEID{get;set;}
		string ADJUSTCAUSE{get;set;}
		string ADJUSTPRICE{get;set;}
	}

}
