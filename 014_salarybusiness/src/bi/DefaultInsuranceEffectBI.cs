/*
 * Declares string properties for an effect record linked to a register entry by
 * INSURANCEREGISTERID. It holds an effective date and an expiry date, personal and company
 * amounts, and a salary month, all as strings.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultInsuranceEffect.
	/// </summary>
	public interface DefaultInsuranceEffectBI : BusinessInterface, etier.business.common.BaseBI
	{
		string INSURANCEEFFECTID{get;set;}
		string INSURANCEREGISTERID{get;set;}
		string EFFECTDATE{get;set;}
		string EXPIRATIONDATE{get;set;}
		string AMOUNT{get;set;}
		string PERSONALAMOUNT{get;set;}
		string COMPANYAMOUNT{get;set;}
		string SALARYMONTH{get;set;}
		string DESCRIPTION{get;set;}
	}

}
