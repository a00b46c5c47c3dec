/*
 * Extends DefaultTransferBI with DataView queries by employee, by condition and by item list, plus
 * a last-date lookup.
 */
using etier.business;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// 员工调配
	/// </summary>
	public interface TransferBI : DefaultTransferBI
	{
		DataView QueryByEmployeeID(string employeeid);
		DataView QueryWithItems(string condition,string[] items);
		DataView QueryAllByCondition(string strWhere);
		/// <summary>
		/// The date comes back as a string, not DateTime.
		/// </summary>
		string GetLastTransferDate(string employeeid); 

	}
}
