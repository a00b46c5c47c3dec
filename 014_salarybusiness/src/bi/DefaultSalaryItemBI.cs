/*
 * Declares string properties for a salary item under an account. It holds a type, a display
 * formula, a database formula and an OID value, all as text.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultSalaryItem.
	/// </summary>
	public interface DefaultSalaryItemBI : BusinessInterface, etier.business.common.BaseBI
	{
		string SALARYITEMID{get;set;}
		string ACCOUNTID{get;set;}
		string ITEMNAME{get;set;}
		string ITEMTYPE{get;set;}
		string DISPLAYFORMULAR{get;set;}
		string DBFORMULAR{get;set;}
		string DESCRIPTION{get;set;}
		string OID{get;set;}
	}

}
