using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for TransferApplyDetail
    /// </summary>
    public interface DefaultTransferApplyDetailBI : etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        /// <summary>
        /// 人事调动申请明细ID, varchar, 不能为空
        /// </summary>
        string TRANSFERAPPLYDETAILID { get; set; }
        /// <summary>
        /// 人事调动申请ID, varchar, 不能为空
        /// </summary>
        string TRANSFERAPPLYID { get; set; }
        /// <summary>
        /// 调动项目, varchar, 可以为空
        /// </summary>
        string TRANSFERITEM { get; set; }
        /// <summary>
        /// 人事调动数据库的项目, varchar, 可以为空
        /// </summary>
        string DBITEM { get; set; }
        /// <summary>
        /// 调动前, varchar, 可以为空
        /// </summary>
        string BEFOREVALUE { get; set; }
        /// <summary>
        /// 调动后, varchar, 可以为空
        /// </summary>
        string AFTERVALUE { get; set; }
        /// <summary>
        /// 描述, varchar, 可以为空
        /// </summary>
        string DESCRIPTION { get; set; }
    }
}
