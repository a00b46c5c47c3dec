using System.Data;

using etier.business.common;

namespace salary.business.bi
{
	/// <summary>
	/// IBusinessInterface for PESubItem table
	/// </summary>
    public interface PESubItemBI : DefaultPESubItemBI
    {
        /// <summary>
        /// Returns the sub-items that belong to one PE item.
        /// </summary>
        DataView QueryByPEItemID(string peitemid);
    }
}
