using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for RecoverApply
    /// </summary>
    public interface DefaultRecoverApplyBI : etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        /// <summary>
        /// 复职申请ID, varchar, 不能为空
        /// </summary>
        string RECOVERAPPLYID { get; set; }
        /// <summary>
        /// EMPLOYEEID, varchar, 不能为空
        /// </summary>
        string EMPLOYEEID { get; set; }
        /// <summary>
        /// 复职日期, smalldatetime, 不能为空
        /// </summary>
        string RECOVERDATE { get; set; }
        /// <summary>
        /// 部门ID, varchar, 不能为空
        /// </summary>
        string DEPTID { get; set; }
        /// <summary>
        /// 部门名称, varchar, 可以为空
        /// </summary>
        string DEPTNAME { get; set; }
        /// <summary>
        /// 职位名称, varchar, 不能为空
        /// </summary>
        string POSITIONNAME { get; set; }
        /// <summary>
        /// 员工类型, varchar, 不能为空
        /// </summary>
        string EMPLOYEETYPE { get; set; }
        /// <summary>
        /// 职位类型, varchar, 不能为空
        /// </summary>
        string POSITIONTYPE { get; set; }
        /// <summary>
        /// 人员状态, varchar, 不能为空
        /// </summary>
        string EMPLOYEESTATUS { get; set; }
        /// <summary>
        /// 复职原因, varchar, 不能为空
        /// </summary>
        string RECOVERCAUSE { get; set; }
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
