/*
 * Declares string properties for an insurance definition: a period count, a default amount, and a
 * rate and amount for both the personal and the company side. Every figure is text, so arithmetic
 * needs parsing first.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultInsurance.
	/// </summary>
	public interface DefaultInsuranceBI : BusinessInterface, etier.business.common.BaseBI
	{
		string INSURANCEID{get;set;}
		string INSURANCENAME{get;set;}
		string PERIODS{get;set;}
		string DEFAULTAMOUNT{get;set;}
		string PERSONALRATE{get;set;}
		string PERSONALAMOUNT{get;set;}
		string COMPANYRATE{get;set;}
		string COMPANYAMOUNT{get;set;}
		string DESCRIPTION{get;set;}
	}

}
