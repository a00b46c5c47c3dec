using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultAccount.
	/// </summary>
	public interface DefaultAccountBI : BusinessInterface, etier.business.common.BaseBI
	{
		/// <summary>
		/// Every field is exposed as a string, so any numeric, status or date meaning of a value is
		/// left to the code that reads and writes it.
		/// </summary>
		string ACCOUNTID{get;set;}
		string ACCOUNTNAME{get;set;}
		string ACCOUNTSTATUS{get;set;}
		string DESCRIPTION{get;set;}
	}

}
