/*
 * Extends DefaultPiecepayDetailBI with two DataView queries, one by card id and one by a strWhere
 * string that the caller supplies.
 */
using System.Data;

using etier.business.common;

namespace salary.business.bi
{
	/// <summary>
	/// IBusinessInterface for PiecepayDetail table
	/// </summary>
    public interface PiecepayDetailBI : DefaultPiecepayDetailBI
    {
        DataView QueryByCardID(string cardid);
        DataView QueryDetailByCondition(string strWhere);
    }
}
