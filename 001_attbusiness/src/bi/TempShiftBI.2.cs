using System;

using etier.business.common;
using att.business.dataset;

using etier.business;
using att.business.function;


namespace att.business.bi
{
    public interface TempShiftBI : DefaultTempShiftBI
    {
        /// <summary>
        /// Deletes temporary shifts within the date range that match condition.
        /// </summary>
        bool DeleteTempShift(DateTime startdate,DateTime enddate,string condition);
    }
}
