/*
 * Extends DefaultPerformanceBI with DataView queries over a month range, month operations (add,
 * delete, existence check, open-month list), and calculation and update calls. Every month value
 * is passed as a string, and the query methods take a free-form condition string alongside the
 * range.
 */
using System.Data;
using System.Collections;

using etier.business.common;

namespace salary.business.bi
{
    /// <summary>
    /// IBusinessInterface for Performance table
    /// </summary>
    public interface PerformanceBI : DefaultPerformanceBI
    {
        DataView QueryPerformance(string monthfrom, string monthto, string condition);
        /// <summary>
        /// Takes the same from, to and condition arguments as QueryPerformance, with a rule id in
        /// front.
        /// </summary>
        DataView QueryPerformanceByRuleID(string ruleid, string monthfrom, string monthto, string condition);
        DataView QuerySoftPerformance(string monthFrom, string monthTo, string condition);
        DataView QueryHardPerformance(string monthFrom, string monthTo, string condition);
        bool AddMonth(string month);
        bool DeleteMonth(string month);
        bool CalculatePerformance(string month, string condition);
        bool UpdatePerformanceItem(string month, string employeeid, string peitemid, decimal newvalue);
        /// <summary>
        /// Item names arrive in an untyped ArrayList, so the compiler does not check their element
        /// type.
        /// </summary>
        bool RecalculateItem(string month, string condition, ArrayList itemnames);
        bool AddEmployee(string employeeid, string month);
        bool IsExistingMonth(string month);
        ArrayList GetOpenMonth();
        /// <summary>
        /// Returns the id for one month and employee pair as a string.
        /// </summary>
        string GetIDBy(string month, string employeeid);
    }
}
