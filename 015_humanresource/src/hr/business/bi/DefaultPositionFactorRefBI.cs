using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for PositionFactorRef
    /// </summary>
    public interface DefaultPositionFactorRefBI : etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        /// <summary>
        /// 职务系数ID, varchar, 不能为空
        /// </summary>
        string POSITIONFACTORREFID { get; set; }
        /// <summary>
        /// 岗位工资名称, varchar, 不能为空
        /// </summary>
        string FACTORNAME { get; set; }
        /// <summary>
        /// 岗位工资, varchar, 可以为空
        /// </summary>
        string POSITIONPAY { get; set; }
        /// <summary>
        /// 说明, varchar, 可以为空
        /// </summary>
        string DESCRIPTION { get; set; }
    }
}
