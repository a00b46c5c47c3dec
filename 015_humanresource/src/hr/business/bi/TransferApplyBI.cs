/*
 * Adds two members to the DefaultTransferApplyBI fields: a bool Accept step, and a DataView query
 * that takes a condition plus an array of items.
 */
using System.Data;
using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for TransferApply
    /// </summary>
    public interface TransferApplyBI : DefaultTransferApplyBI, etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        DataView QueryWithItems(string condition, string[] items);
        bool Accept();
    }
}
