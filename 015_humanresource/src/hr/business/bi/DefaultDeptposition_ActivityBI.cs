using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for Deptposition_Activity
    /// </summary>
    public interface DefaultDeptposition_ActivityBI : etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        /// <summary>
        /// 职位活动关系ID, varchar, 不能为空
        /// </summary>
        string DEPTPOSITION_ACITIVITYID { get; set; }
        /// <summary>
        /// 职位ID, varchar, 不能为空
        /// </summary>
        string DEPTPOSITIONID { get; set; }
        /// <summary>
        /// 活动ID, varchar, 不能为空
        /// </summary>
        string ACTIVITYID { get; set; }
    }
}
