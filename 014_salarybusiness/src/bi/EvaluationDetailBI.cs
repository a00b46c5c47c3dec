/*
 * Extends DefaultEvaluationDetailBI with a filtered DataView query and a single-value update that
 * finds its target by evaluation id, object id and item name.
 */
using System.Data;

using etier.business.common;

namespace salary.business.bi
{
    /// <summary>
    /// IBusinessInterface for EvaluationDetail table
    /// </summary>
    public interface EvaluationDetailBI : DefaultEvaluationDetailBI
    {
        System.Data.DataView QueryBy(string objecttype, string condition);
        /// <summary>
        /// The new value is a decimal, and success comes back only as bool.
        /// </summary>
        bool UpdateValueByItemName(string evaluationid, string objectid, string itemname, decimal newvalue);
    }
}
