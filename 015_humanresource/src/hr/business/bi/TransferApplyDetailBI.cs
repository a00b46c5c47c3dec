/*
 * Adds two DataView queries to the DefaultTransferApplyDetailBI fields. One is filtered by the
 * parent transfer application ID, and the other by a where string the caller supplies.
 */
using System.Data;
using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for TransferApplyDetail
    /// </summary>
    public interface TransferApplyDetailBI : DefaultTransferApplyDetailBI, etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        DataView QueryByTransferApplyID(string transferapplyid);
        DataView QueryTransferItems(string strWhere);
    }
}
