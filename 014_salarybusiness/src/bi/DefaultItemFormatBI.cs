/*
 * Declares string properties for an item format bound to an account by ACCOUNTID. The displayed
 * items and the two paid item names are each held as a single string.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultItemFormat.
	/// </summary>
	public interface DefaultItemFormatBI : BusinessInterface, etier.business.common.BaseBI
	{
		string ITEMFORMATID{get;set;}
		string ITEMFORMATNAME{get;set;}
		string ACCOUNTID{get;set;}
		string DISPLAYITEMS{get;set;}
		string PAYEDITEMNAME{get;set;}
		string PAYEDTAXITEMNAME{get;set;}
	}

}
