/*
 * Adds to DefaultEvaluationBI operations keyed by string object ids: single add and delete, a
 * batch recalculation and a detail query that returns a DataView.
 */
using System.Data;
using System.Collections;

using etier.business.common;

namespace salary.business.bi
{
    /// <summary>
    /// IBusinessInterface for Evaluation table
    /// </summary>
    public interface EvaluationBI : DefaultEvaluationBI
    {
        bool AddObject(string objectid);
        bool DeleteObject(string objectid);
        /// <summary>
        /// Both lists are untyped ArrayLists, so the compiler does not check their element types.
        /// </summary>
        bool Recalculate(string[] objectids, ArrayList items, ArrayList formulars);
        DataView QueryDetail(string[] items, string objecttype, string deptcondition);
    }
}
