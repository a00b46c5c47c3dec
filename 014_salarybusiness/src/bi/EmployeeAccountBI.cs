/*
 * Extends DefaultEmployeeAccountBI with a query that returns a DataView, a lookup from one id to
 * another, and batch set, cancel and replace operations that report their outcome as bool.
 */
using System.Data;

using etier.business.common;

namespace salary.business.bi
{
	/// <summary>
	/// IBusinessInterface for EmployeeAccount table
	/// </summary>
    public interface EmployeeAccountBI : DefaultEmployeeAccountBI
    {
        DataView QueryAllByCondition(string strWhere);
        string GetAccountIDByEmployeeID(string employeeid);
        /// <summary>
        /// Takes a batch of ids and one account id, and the single bool is the only result, with
        /// nothing reported per id.
        /// </summary>
        bool SetEmployeeAccount(string[] ids, string accountid);
        bool CancelEmployeeAccount(string[] ids);
        bool ReplaceEmployeeAccount(string oldaccountid, string newaccountid);
    }
}
