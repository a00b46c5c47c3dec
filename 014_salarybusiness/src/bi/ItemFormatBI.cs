using System.Data;

using etier.business.common;

namespace salary.business.bi
{
	/// <summary>
	/// IBusinessInterface for ItemFormat table
	/// </summary>
    public interface ItemFormatBI : DefaultItemFormatBI
    {
        /// <summary>
        /// Returns the formats that belong to one account.
        /// </summary>
        DataView QueryByAccountID(string accountid);
    }
}
