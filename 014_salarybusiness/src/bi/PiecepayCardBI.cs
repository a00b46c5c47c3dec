/*
 * Extends DefaultPiecepayCardBI with a detail update that takes a whole DataView, a detail fetch
 * with no arguments, a batch totals update over card ids, and a query by date and employee.
 */
using System.Data;

using etier.business.common;

namespace salary.business.bi
{
	/// <summary>
	/// IBusinessInterface for PiecepayCard table
	/// </summary>
    public interface PiecepayCardBI : DefaultPiecepayCardBI
    {
        bool UpdateDetails(System.Data.DataView dvDetail);
        DataView GetDetails();
        bool UpdateTotals(string[] cardids);
        DataView QueryByDateEmployeeID(string date, string employeeid);
    }
}
