using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for EndTryoutApply
    /// </summary>
    public interface DefaultEndTryoutApplyBI : etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        /// <summary>
        /// 结束试用申请ID, varchar, 不能为空
        /// </summary>
        string ENDTRYOUTAPPLYID { get; set; }
        /// <summary>
        /// EMPLOYEEID, varchar, 不能为空
        /// </summary>
        string EMPLOYEEID { get; set; }
        /// <summary>
        /// 试用开始日期, smalldatetime, 可以为空
        /// </summary>
        string STARTDATE { get; set; }
        /// <summary>
        /// 试用结束日期, smalldatetime, 可以为空
        /// </summary>
        string ENDDATE { get; set; }
        /// <summary>
        /// 培训情况(列表), varchar, 可以为空
        /// </summary>
        string TRAININGLIST { get; set; }
        /// <summary>
        /// 考核评价, varchar, 可以为空
        /// </summary>
        string EVALUATION { get; set; }
        /// <summary>
        /// 结束结用类型, varchar, 可以为空
        /// </summary>
        string ENDTRYOUTTYPE { get; set; }
        /// <summary>
        /// 延长新日期, smalldatetime, 可以为空
        /// </summary>
        string NEWENDDATE { get; set; }
        /// <summary>
        /// 不合格原因, varchar, 可以为空
        /// </summary>
        string DISAGREEREASON { get; set; }
        /// <summary>
        /// 培训有关的人员的考核成绩, varchar, 可以为空
        /// </summary>
        string TRAININGMARK { get; set; }
        /// <summary>
        /// 调整后基本工资, varchar, 可以为空
        /// </summary>
        string BASESALARY { get; set; }
        /// <summary>
        /// 基本工资系数, varchar, 可以为空
        /// </summary>
        string BASESALARYFACTOR { get; set; }
        /// <summary>
        /// 调整后岗位工资, varchar, 可以为空
        /// </summary>
        string POSITIONSALARY { get; set; }
        /// <summary>
        /// 工资系数, varchar, 可以为空
        /// </summary>
        string POSITIONFACTOR { get; set; }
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
