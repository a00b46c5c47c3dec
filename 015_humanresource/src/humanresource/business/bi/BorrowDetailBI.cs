/*
 * Adds two DataView queries to the DefaultBorrowDetailBI fields: lending details for one employee,
 * and returns that match a condition string the caller supplies.
 */
using System.Data;
using etier.business;

namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for BorrowDetail
	/// </summary>
    public interface BorrowDetailBI : DefaultBorrowDetailBI, etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        /// <summary>
        /// 查询指定员工的所有借出明细
        /// </summary>
        DataView QueryByEmployeeID(string employeeid);
        DataView QueryReturnByCondition(string condition);
    }
}
