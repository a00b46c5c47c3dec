/*
 * Extends DefaultSalaryBI with DataView queries, month operations and calculations. Many
 * operations come as overload pairs in which one version adds a deptcondition or accountid
 * argument. Current and history variants of the detail, statistics, account and month-list queries
 * sit side by side, and the month add, balance, unbalance and delete calls each report their
 * outcome only as bool.
 */
using System.Data;
using System.Collections;

using etier.business.common;

namespace salary.business.bi
{
	/// <summary>
	/// IBusinessInterface for Salary table
	/// </summary>
    public interface SalaryBI : DefaultSalaryBI
    {
        DataView GetOpenedAccount(string month, string deptcondition);
        DataView GetSalaryDetail(string month, string accountid, string condition);
        /// <summary>
        /// Same as the three-argument overload plus strdisplayitems, which is one string rather
        /// than an array.
        /// </summary>
        DataView GetSalaryDetail(string month, string accountid, string condition,string strdisplayitems);

        /// <summary>
        /// Takes two separate string arrays, and the signature does not tie their lengths together.
        /// </summary>
        DataView GetSalaryStatistics(string condition, string[] groups, string[] groupnames);


        DataView GetAllSalary(string condition);
        /// <summary>
        /// Takes a whole DataView, the same type that GetAllSalary returns.
        /// </summary>
        bool UpdateAllSalary(DataView dvSalary);
        bool AddMonth(string month);
        bool AddMonth(string month, string deptcondition);
        /// <summary>
        /// BalanceMonth and UnbalanceMonth each have a month-only overload and a
        /// month-plus-deptcondition overload, in the same way as AddMonth and DeleteMonth.
        /// </summary>
        bool BalanceMonth(string month);
        bool BalanceMonth(string month, string deptcondition);
        bool UnbalanceMonth(string month);
        bool UnbalanceMonth(string month, string deptcondition);
        bool DeleteMonth(string month);
        bool DeleteMonth(string month, string deptcondition);
        bool CalculateSalary(string month, string accountid, string condition);
        bool CalculateSalary(string month, string condition);
        /// <summary>
        /// Item names arrive in an untyped ArrayList, so the compiler does not check element types.
        /// </summary>
        bool RecalculateItem(string month, string accountid, string condition, ArrayList itemnames);
        /// <summary>
        /// Takes the same month, accountid and condition arguments as the three-argument
        /// CalculateSalary, but no item list.
        /// </summary>
        bool RecalculateJichengItem(string month, string accountid, string condition);
        bool AddEmployee(string employeeid, string month);
        /// <summary>
        /// Of the two overloads, this one adds a deptid after accountid.
        /// </summary>
        bool AddEmployeeToAccountid(string employeeid, string month, string accountid, string deptid);
        bool AddEmployeeToAccountid(string employeeid, string month, string accountid);
        bool IsExistingOpenedMonth(string month);
        DataView GetHistorySalaryDetail(string month, string accountid, string condition);
        DataView GetSalaryHistoryStatistics(string condition, string[] groups, string[] groupnames);
        DataView GetHistoryAccount(string month, string deptcondition);
        string GetAccountIDBy(string month, string employeeid);
        /// <summary>
        /// The month lists come back as untyped ArrayLists.
        /// </summary>
        ArrayList GetHistoryMonth(string condition);
        ArrayList GetOpenMonth(string condition);
        ArrayList GetHistoryMonthByAccountID(string accountid);
        ArrayList GetMonthByAccountID(string accountid);
        DataView QueryNotOpenedEmployees(string month, string condition);
        bool PaySalaryByItemName(string salarymonth, string accountid, string itemname);
        bool CancelPaySalaryByItemName(string salarymonth, string accountid, string itemname);
        /// <summary>
        /// Builds the id from month, employee id and account id, whereas GetAccountIDBy takes only
        /// the first two.
        /// </summary>
        string GetIDBy(string salarymonth, string employeeid, string accountid);
        DataView GetOpenedDepts(string month);
        DataView GetClosedDepts(string month);
        bool CalculateTextItemByCondition(string condition);
    }
}
