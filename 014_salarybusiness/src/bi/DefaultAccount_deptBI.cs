using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultAccount_dept.
	/// </summary>
	public interface DefaultAccount_deptBI : BusinessInterface, etier.business.common.BaseBI
	{
		/// <summary>
		/// Each record links one account to one department by their ids.
		/// </summary>
		string ACCOUNT_DEPTID{get;set;}
		string ACCOUNTID{get;set;}
		string DEPTID{get;set;}
	}

}
