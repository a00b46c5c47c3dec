using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for TryoutApply
    /// </summary>
    public interface DefaultTryoutApplyBI : etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        /// <summary>
        /// 试用申请ID, varchar, 不能为空
        /// </summary>
        string TRYOUTAPPLYID { get; set; }
        /// <summary>
        /// 员工招聘ID, varchar, 可以为空
        /// </summary>
        string EMPRECRUITID { get; set; }
        /// <summary>
        /// 部门职位ID, varchar, 不能为空
        /// </summary>
        string DEPTPOSITIONID { get; set; }
        /// <summary>
        /// 基本工资, varchar, 不能为空
        /// </summary>
        string BASESALARY { get; set; }
        /// <summary>
        /// 基本工资系数, varchar, 不能为空
        /// </summary>
        string BASESALARYFACTOR { get; set; }
        /// <summary>
        /// 岗位工资, varchar, 不能为空
        /// </summary>
        string POSITIONPAY { get; set; }
        /// <summary>
        /// 岗位工资系数, varchar, 不能为空
        /// </summary>
        string POSITIONPAYFACTOR { get; set; }
        /// <summary>
        /// 开始日期, smalldatetime, 不能为空
        /// </summary>
        string STARTDATE { get; set; }
        /// <summary>
        /// 结束日期, smalldatetime, 不能为空
        /// </summary>
        string ENDDATE { get; set; }
        /// <summary>
        /// 状态, varchar, 不能为空
        /// </summary>
        string STATUS { get; set; }
        /// <summary>
        /// 描述, varchar, 可以为空
        /// </summary>
        string DESCRIPTION { get; set; }
        /// <summary>
        /// 是否申请住宿, varchar, 可以为空
        /// </summary>
        string ISNEEDBED { get; set; }
    }
}
