using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for LeaveApply
    /// </summary>
    public interface DefaultLeaveApplyBI : etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        /// <summary>
        /// 离职申请ID, varchar, 不能为空
        /// </summary>
        string LEAVEAPPLYID { get; set; }
        /// <summary>
        /// EMPLOYEEID, varchar, 不能为空
        /// </summary>
        string EMPLOYEEID { get; set; }
        /// <summary>
        /// 起始日期, smalldatetime, 不能为空
        /// </summary>
        string STARTDATE { get; set; }
        /// <summary>
        /// 结束日期, smalldatetime, 可以为空
        /// </summary>
        string ENDDATE { get; set; }
        /// <summary>
        /// 处理意见, varchar, 不能为空
        /// </summary>
        string LEAVETYPE { get; set; }
        /// <summary>
        /// 离职时间, smalldatetime, 不能为空
        /// </summary>
        string LEAVEDATE { get; set; }
        /// <summary>
        /// 离职原因, varchar, 不能为空
        /// </summary>
        string LEAVECAUSE { get; set; }
        /// <summary>
        /// 申请描述, varchar, 可以为空
        /// </summary>
        string LEAVEDESC { get; set; }
        /// <summary>
        /// 员工意见, varchar, 可以为空
        /// </summary>
        string EMPLOYEESAY { get; set; }
        /// <summary>
        /// 企业意见, varchar, 可以为空
        /// </summary>
        string COMPANYSAY { get; set; }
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
