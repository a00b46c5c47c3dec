using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultPERule_Employee.
	/// </summary>
	public interface DefaultPERule_EmployeeBI : BusinessInterface, etier.business.common.BaseBI
	{
		/// <summary>
		/// This record links one performance rule to one employee by their ids.
		/// </summary>
		string PERULE_EMPLOYEEID{get;set;}
		string PERULEID{get;set;}
		string EMPLOYEEID{get;set;}
	}

}
