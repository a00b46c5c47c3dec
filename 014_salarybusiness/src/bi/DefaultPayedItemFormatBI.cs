/*
 * Declares string properties that link an item format, by ITEMFORMATID, to a salary date and a
 * paid date. Both dates are stored as strings.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultPayedItemFormat.
	/// </summary>
	public interface DefaultPayedItemFormatBI : BusinessInterface, etier.business.common.BaseBI
	{
		string PAYEDITEMFORMATID{get;set;}
		string SALARYDATE{get;set;}
		string ITEMFORMATID{get;set;}
		string PAYEDDATE{get;set;}
		string DESCRIPTION{get;set;}
	}

}
