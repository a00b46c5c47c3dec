/*
 * Declares string properties for an item with a code, name, class and description. It also carries
 * a display formula and a database formula, kept as separate strings.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultPEItem.
	/// </summary>
	public interface DefaultPEItemBI : BusinessInterface, etier.business.common.BaseBI
	{
		string PEITEMID{get;set;}
		string ITEMCODE{get;set;}
		string ITEMNAME{get;set;}
		string ITEMCLASS{get;set;}
		string DESCRIPTION{get;set;}
		string DISPLAYFORMULAR{get;set;}
		string DBFORMULAR{get;set;}
	}

}
