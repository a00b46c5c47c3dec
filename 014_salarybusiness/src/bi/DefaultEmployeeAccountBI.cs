using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultEmployeeAccount.
	/// </summary>
	public interface DefaultEmployeeAccountBI : BusinessInterface, etier.business.common.BaseBI
	{
		/// <summary>
		/// This record links an employee to a pay account, and it stores only the two ids.
		/// </summary>
		string EMPLOYEEACCOUNTID{get;set;}
		string EMPLOYEEID{get;set;}
		string ACCOUNTID{get;set;}
	}

}
