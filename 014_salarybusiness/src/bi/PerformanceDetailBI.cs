/*
 * Extends DefaultPerformanceDetailBI with range and role-based DataView queries, a decimal value
 * lookup by month, employee and item id, and Audit and UnAudit.
 */
using System.Data;

using etier.business.common;

namespace salary.business.bi
{
	/// <summary>
	/// IBusinessInterface for PerformanceDetail table
	/// </summary>
    public interface PerformanceDetailBI : DefaultPerformanceDetailBI
    {
        DataView QueryDetails(string monthFrom, string monthTo, string condition);
        decimal GetPEItemValue(string month, string employeeid, string peitemid);
        DataView QueryUnauditDetails(string roleid);
        DataView QueryAuditDetails(string roleid, string dateFrom, string dateTo, string condition);
        /// <summary>
        /// Audit and UnAudit take no arguments, so what they act on has to be held by the
        /// implementing instance already.
        /// </summary>
        bool Audit();
        bool UnAudit();
    }
}
