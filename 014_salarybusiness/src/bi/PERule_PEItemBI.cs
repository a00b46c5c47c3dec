/*
 * Extends DefaultPERule_PEItemBI with a rule-id query, a copy operation, and batch set and cancel
 * calls that take arrays of ids.
 */
using System.Data;

using etier.business.common;

namespace salary.business.bi
{
    /// <summary>
    /// IBusinessInterface for PERule_PEItem table
    /// </summary>
    public interface PERule_PEItemBI : DefaultPERule_PEItemBI
    {
        DataView GetItemsByRuleID(string ruleid);
        /// <summary>
        /// The destination is given by name rather than by id, and the caller gets back only a
        /// bool, not a new id.
        /// </summary>
        bool CopyRule(string srcruleid, string destrulename);
        bool SetRuleItem(string[] itemids, string ruleid);
        bool CancelRuleItem(string[] ruleitemids);
    }
}
