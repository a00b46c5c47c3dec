using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for RecruitAuditDetail
    /// </summary>
    public interface DefaultRecruitAuditDetailBI : etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        /// <summary>
        /// 简历审核明细ID, varchar, 不能为空
        /// </summary>
        string RECRUITAUDITDETAILID { get; set; }
        /// <summary>
        /// 项目名, varchar, 不能为空
        /// </summary>
        string ITEMNAME { get; set; }
        /// <summary>
        /// 实测, varchar, 可以为空
        /// </summary>
        string PERFORMANCE { get; set; }
        /// <summary>
        /// 描述, varchar, 可以为空
        /// </summary>
        string DESCRIPTION { get; set; }
        /// <summary>
        /// 简历评价ID, varchar, 不能为空
        /// </summary>
        string RECRUITAUDITID { get; set; }
    }
}
