/*
 * Extends DefaultTransferDetailBI with two DataView queries, one by transfer id and one by a where
 * string.
 */
using etier.business;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// 员工调配明细
	/// </summary>
	public interface TransferDetailBI : DefaultTransferDetailBI
	{
		DataView QueryByTransferID(string transferid);
		DataView QueryTransferItems(string strWhere);
	}
}
