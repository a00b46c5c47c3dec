/*
 * Partial interface that adds a bool Accept step to the DefaultLeaveApplyBI fields; other partial
 * declarations may extend it.
 */
using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for LeaveApply
    /// </summary>
    public partial interface LeaveApplyBI : DefaultLeaveApplyBI, etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        bool Accept();
    }
}
