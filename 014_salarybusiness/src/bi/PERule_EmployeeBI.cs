using etier.business.common;

namespace salary.business.bi
{
	/// <summary>
	/// IBusinessInterface for PERule_Employee table
	/// </summary>
    public interface PERule_EmployeeBI : DefaultPERule_EmployeeBI
    {
        /// <summary>
        /// Assigns one rule to many employees in a single call.
        /// </summary>
        bool SetEmployeeRule(string[] ids, string ruleid);
        bool CancelEmployeeRule(string[] ids);
    }
}
