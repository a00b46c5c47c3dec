/*
 * Declares nine string properties for a company record on top of the BusinessInterface and BaseBI
 * contracts. They run from the identifier and two names through phone and fax codes to machine and
 * serial codes.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultERCompany.
	/// </summary>
	public interface DefaultERCompanyBI : BusinessInterface, etier.business.common.BaseBI
	{
		string COMPANY_ID{get;set;}
		string COMPANY_CH_NAME{get;set;}
		string COMPANY_EN_NAME{get;set;}
		string COMPANY_ADDRESS{get;set;}
		string PHONE_CODE{get;set;}
		string FAX_CODE{get;set;}
		string PRINCIPAL{get;set;}
		string MACHINE_CODE{get;set;}
		string SERIAL_NO{get;set;}
	}

}
