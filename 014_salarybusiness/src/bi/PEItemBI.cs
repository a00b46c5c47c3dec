/*
 * Extends DefaultPEItemBI with a query by item class, an order lookup returned as string, a
 * formula test returning double, and Validate and UpdateFormular.
 */
using System.Data;

using etier.business.common;

namespace salary.business.bi
{
	/// <summary>
	/// IBusinessInterface for PEItem table
	/// </summary>
    public interface PEItemBI : DefaultPEItemBI
    {
        DataView QueryByItemClass(string itemclass);
        string GetNextOrder(string itemclass);
        double TestFormular(string fomular, string testvalues);
        /// <summary>
        /// Validate and UpdateFormular take no arguments, so any input comes from the implementing
        /// instance's own state.
        /// </summary>
        bool Validate();
        bool UpdateFormular();
    }
}
