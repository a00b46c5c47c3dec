/*
 * Extends DefaultTempSalaryBI with an add and an existence check, both keyed by employee id and
 * month, and a CalculateSalary variant with a trailing bool flag, bRecopy.
 */
using etier.business.common;

namespace salary.business.bi
{
	/// <summary>
	/// IBusinessInterface for TempSalary table
	/// </summary>
    public interface TempSalaryBI : DefaultTempSalaryBI
    {
        bool AddEmployee(string employeeid, string month, string description);
        bool IsExistingEmployee(string employeeid, string month);
        bool CalculateSalary(string month, string accountid, string condition, bool bRecopy);
    }
}
