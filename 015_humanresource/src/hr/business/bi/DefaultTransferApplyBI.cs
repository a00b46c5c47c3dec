using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for TransferApply
    /// </summary>
    public interface DefaultTransferApplyBI : etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        /// <summary>
        /// 人事调动申请ID, varchar, 不能为空
        /// </summary>
        string TRANSFERAPPLYID { get; set; }
        /// <summary>
        /// EMPLOYEEID, varchar, 不能为空
        /// </summary>
        string EMPLOYEEID { get; set; }
        /// <summary>
        /// 調动原因, varchar, 不能为空
        /// </summary>
        string TRANSFERCAUSE { get; set; }
        /// <summary>
        /// 异动类型, varchar, 不能为空
        /// </summary>
        string TRANSFERTYPE { get; set; }
        /// <summary>
        /// 调动日期, smalldatetime, 不能为空
        /// </summary>
        string TRANSFERDATE { get; set; }
        /// <summary>
        /// 调动前公司ID, varchar, 不能为空
        /// </summary>
        string OLDDEPTID { get; set; }
        /// <summary>
        /// 调动前公司名称, varchar, 不能为空
        /// </summary>
        string OLDDEPTNAME { get; set; }
        /// <summary>
        /// 调动前岗位名称, varchar, 不能为空
        /// </summary>
        string OLDPOSITION { get; set; }
        /// <summary>
        /// 调动前岗位工资, varchar, 不能为空
        /// </summary>
        string OLDPOSITIONPAY { get; set; }
        /// <summary>
        /// 调动前岗位工资系数, varchar, 不能为空
        /// </summary>
        string OLDPOSITIONFACTOR { get; set; }
        /// <summary>
        /// 调动前基本工资, varchar, 不能为空
        /// </summary>
        string OLDBASESALARY { get; set; }
        /// <summary>
        /// 调动前基本工资系数, varchar, 不能为空
        /// </summary>
        string OLDBASESALARYFACTOR { get; set; }
        /// <summary>
        /// 调动后公司ID, varchar, 不能为空
        /// </summary>
        string NEWDEPTID { get; set; }
        /// <summary>
        /// 调动后公司名称, varchar, 不能为空
        /// </summary>
        string NEWDEPTNAME { get; set; }
        /// <summary>
        /// 调动后岗位名称, varchar, 不能为空
        /// </summary>
        string NEWPOSITION { get; set; }
        /// <summary>
        /// 调动后岗位工资, varchar, 不能为空
        /// </summary>
        string NEWPOSITIONPAY { get; set; }
        /// <summary>
        /// 调动后岗位工资系数, varchar, 不能为空
        /// </summary>
        string NEWPOSITIONFACTOR { get; set; }
        /// <summary>
        /// 调动后基本工资, varchar, 不能为空
        /// </summary>
        string NEWBASESALARY { get; set; }
        /// <summary>
        /// 调动后基本工资系数, varchar, 不能为空
        /// </summary>
        string NEWBASESALARYFACTOR { get; set; }
        /// <summary>
        /// 状态, varchar, 不能为空
        /// </summary>
        string STATUS { get; set; }
        /// <summary>
        /// 描述, varchar, 可以为空
        /// </summary>
        string DESCRIPTION { get; set; }
        /// <summary>
        /// 调动前用工类型, varchar, 可以为空
        /// </summary>
        string OLDEMPLOYEETYPE { get; set; }
        /// <summary>
        /// 调动前职位类型, varchar, 可以为空
        /// </summary>
        string OLDPOSITIONTYPE { get; set; }
        /// <summary>
        /// 调动前人事状况, varchar, 可以为空
        /// </summary>
        string OLDEMPLOYEESTATUS { get; set; }
        /// <summary>
        /// 调动后用工类型, varchar, 可以为空
        /// </summary>
        string NEWEMPLOYEETYPE { get; set; }
        /// <summary>
        /// 调动后职位类型, varchar, 可以为空
        /// </summary>
        string NEWPOSITIONTYPE { get; set; }
        /// <summary>
        /// 调动后人事状况, varchar, 可以为空
        /// </summary>
        string NEWEMPLOYEESTATUS { get; set; }
    }
}
