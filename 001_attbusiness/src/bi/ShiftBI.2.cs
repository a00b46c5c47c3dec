using System.Data;

using etier.business.common;
using att.business.dataset;

using etier.business;
using att.business.function;

namespace att.business.bi
{
    public interface ShiftBI : DefaultShiftBI
    {
        /// <summary>
        /// Returns the per-day detail rows of one shift.
        /// </summary>
        DataView QueryShiftDetail(string shiftid);
    }
}
