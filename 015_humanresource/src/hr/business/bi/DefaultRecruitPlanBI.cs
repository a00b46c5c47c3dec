using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for RecruitPlan
    /// </summary>
    public interface DefaultRecruitPlanBI : etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        /// <summary>
        /// 招聘计划ID, varchar, 不能为空
        /// </summary>
        string RECRUITPLANID { get; set; }
        /// <summary>
        /// RECRUITYEAR, varchar, 不能为空
        /// </summary>
        string RECRUITYEAR { get; set; }
        /// <summary>
        /// 部门ID, varchar, 不能为空
        /// </summary>
        string DEPTID { get; set; }
        /// <summary>
        /// 描述, varchar, 可以为空
        /// </summary>
        string RECRUITDESC { get; set; }
        /// <summary>
        /// 状态, varchar, 不能为空
        /// </summary>
        string STATUS { get; set; }
        /// <summary>
        /// 描述, varchar, 可以为空
        /// </summary>
        string DESCRIPTION { get; set; }
    }
}
