/*
 * Declares string properties for an employee's insurance registration. It holds amounts, the last
 * effective date, the expiry date and a period count, all as text.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultInsuranceRegister.
	/// </summary>
	public interface DefaultInsuranceRegisterBI : BusinessInterface, etier.business.common.BaseBI
	{
		string INSURANCEREGISTERID{get;set;}
		string REGISTERDATE{get;set;}
		string EMPLOYEEID{get;set;}
		string INSURANCENAME{get;set;}
		string INSURANCENO{get;set;}
		string DEFAULTAMOUNT{get;set;}
		string PERSONALAMOUNT{get;set;}
		string COMPANYAMOUNT{get;set;}
		string LASTEFFECTDATE{get;set;}
		string EXPIRATIONDATE{get;set;}
		string DESCRIPTION{get;set;}
		/// <summary>
		/// ISCANCEL is a string rather than a bool, so implementers decide which values count as
		/// cancelled. The same holds for the CANCELDATE and CANCELCAUSE values that go with it.
		/// </summary>
		string ISCANCEL{get;set;}
		string CANCELDATE{get;set;}
		string CANCELCAUSE{get;set;}
		string PERIODS{get;set;}
	}

}
