/*
 * Extends DefaultLodgingBI with lodging operations: applying for, auditing and un-auditing a bed
 * move-in, moving in and out, and querying lodging statistics.
 */
using etier.business;
using System.Data;

namespace humanresource.business.bi
{
	public interface LodgingBI : humanresource.business.bi.DefaultLodgingBI
	{
		/// <summary>
		/// Dates are passed as strings, not DateTime.
		/// </summary>
		bool ApplyMoveIn(string bedid,string employeeid,string strdate);
		bool AuditMoveIn(string bedid,string strdate);
		bool UnAuditMoveIn(string bedid);
		bool MoveIn(bool bRemove);
		bool MoveOut(string strDate,string strDesc);
		bool UpdateWhere(string sqlstr , string strWhere);
		DataView GetLodgingStatByCondition(string strWhere);
	}
}
