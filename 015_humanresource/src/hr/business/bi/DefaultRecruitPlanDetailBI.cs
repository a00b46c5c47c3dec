using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for RecruitPlanDetail
    /// </summary>
    public interface DefaultRecruitPlanDetailBI : etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        /// <summary>
        /// 招聘计划详情ID, varchar, 不能为空
        /// </summary>
        string RECRUITPLANDETAILID { get; set; }
        /// <summary>
        /// 招聘计划ID, varchar, 不能为空
        /// </summary>
        string RECRUITPLANID { get; set; }
        /// <summary>
        /// 部门职位ID, varchar, 不能为空
        /// </summary>
        string DEPTPOSITIONID { get; set; }
        /// <summary>
        /// 职位名, varchar, 不能为空
        /// </summary>
        string POSITIONNAME { get; set; }
        /// <summary>
        /// 目前的人数, varchar, 不能为空
        /// </summary>
        string CURRENTCOUNT { get; set; }
        /// <summary>
        /// 预测变动人数, varchar, 不能为空
        /// </summary>
        string CHANGECOUNT { get; set; }
        /// <summary>
        /// 增员或缩减到多少, varchar, 不能为空
        /// </summary>
        string SAVECOUNT { get; set; }
    }
}
