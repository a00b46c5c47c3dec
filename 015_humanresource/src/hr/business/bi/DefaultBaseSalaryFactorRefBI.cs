using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for BaseSalaryFactorRef
    /// </summary>
    public interface DefaultBaseSalaryFactorRefBI : etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        /// <summary>
        /// 基本工资系数ID, varchar, 不能为空
        /// </summary>
        string BASESALARYFACTORREFID { get; set; }
        /// <summary>
        /// 基本工资名称, varchar, 不能为空
        /// </summary>
        string FACTORNAME { get; set; }
        /// <summary>
        /// 基本工资系数, varchar, 可以为空
        /// </summary>
        string BASESALARY { get; set; }
        /// <summary>
        /// 说明, varchar, 可以为空
        /// </summary>
        string DESCRIPTION { get; set; }
    }
}
