/*
 * Extends the DefaultDeptposition_ActivityBI fields with a yes/no check of whether an activity is
 * reachable from a given department position.
 */
using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for Deptposition_Activity
    /// </summary>
    public interface Deptposition_ActivityBI : DefaultDeptposition_ActivityBI, etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        bool CanActivityAccessByPosition(string activityid, string deptpostionid);
    }
}
