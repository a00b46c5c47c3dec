using System;
using System.Data;

using etier.business.common;
using att.business.dataset;

using etier.business;
using att.business.function;

namespace att.business.bi
{
    public interface EmployeeShiftBI : DefaultEmployeeShiftBI
    {
        /// <summary>
        /// Returns shifts in the date range that match condition, a filter string passed in by the
        /// caller.
        /// </summary>
        DataView QueryEmployeeShift(DateTime startdate,DateTime enddate,string condition);
        DataView QueryEmployeeShiftDetail(DateTime startdate, DateTime enddate, string employeeid);
        /// <summary>
        /// Overload taking an explicit list of dates instead of a continuous range.
        /// </summary>
        DataView QueryEmployeeShiftDetail(string[] selecteddates, string employeeid);
    }
}
