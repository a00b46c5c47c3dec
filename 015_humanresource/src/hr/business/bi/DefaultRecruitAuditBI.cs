using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for RecruitAudit
    /// </summary>
    public interface DefaultRecruitAuditBI : etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        /// <summary>
        /// 简历审核ID, varchar, 不能为空
        /// </summary>
        string RECRUITAUDITID { get; set; }
        /// <summary>
        /// 简历ID, varchar, 可以为空
        /// </summary>
        string RECRUITID { get; set; }
        /// <summary>
        /// 部门ID, varchar, 不能为空
        /// </summary>
        string DEPTID { get; set; }
        /// <summary>
        /// 职位名, varchar, 不能为空
        /// </summary>
        string POSITIONNAME { get; set; }
        /// <summary>
        /// 面试官员, varchar, 不能为空
        /// </summary>
        string INTERVIEW { get; set; }
        /// <summary>
        /// 测试, varchar, 可以为空
        /// </summary>
        string TESTING { get; set; }
        /// <summary>
        /// 面试评价, varchar, 可以为空
        /// </summary>
        string EVALUATION { get; set; }
        /// <summary>
        /// 试用期, varchar, 可以为空
        /// </summary>
        string TRYOUTLENGTH { get; set; }
        /// <summary>
        /// 试用工资, varchar, 可以为空
        /// </summary>
        string TRYOUTSALARY { get; set; }
        /// <summary>
        /// 正式工资, varchar, 可以为空
        /// </summary>
        string SALARY { get; set; }
        /// <summary>
        /// 合同起始期, varchar, 可以为空
        /// </summary>
        string STARTDATE { get; set; }
        /// <summary>
        /// 宿舍安排, varchar, 可以为空
        /// </summary>
        string DORMITORY { get; set; }
        /// <summary>
        /// 其他要求, varchar, 可以为空
        /// </summary>
        string OTHERS { get; set; }
        /// <summary>
        /// 状态, varchar, 不能为空
        /// </summary>
        string STATUS { get; set; }
        /// <summary>
        /// 描述, varchar, 可以为空
        /// </summary>
        string DESCRIPTION { get; set; }
        /// <summary>
        /// 面试人员, varchar, 不能为空
        /// </summary>
        string INTERVIEWMAN { get; set; }
        /// <summary>
        /// 测试人员, varchar, 可以为空
        /// </summary>
        string TESTMAN { get; set; }
        /// <summary>
        /// 主管人员, varchar, 不能为空
        /// </summary>
        string MAINMAN { get; set; }
    }
}
