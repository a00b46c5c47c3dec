/*
 * Adds to the DefaultBorrowBI fields a DataView lookup of warehouse staff, plus Audit, which takes
 * an auditor, and UnAudit.
 */
using System.Data;
using etier.business;

namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for Borrow
	/// </summary>
    public interface BorrowBI : DefaultBorrowBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
		DataView GetAllWareHouseMen();
        bool Audit( string auditor );
        bool UnAudit();
	}
}
