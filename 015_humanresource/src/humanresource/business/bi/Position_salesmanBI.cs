/*
 * Extends DefaultPosition_salesmanBI with two lookups, one keyed by department position id and one
 * by user id.
 */
using etier.business;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// 岗位业务员
	/// </summary>
	public partial interface Position_salesmanBI : humanresource.business.bi.DefaultPosition_salesmanBI
	{
		DataView QueryEmployeesByPosition(string deptpositionid);

		/// <summary>
		/// Returns a string, not a DataView of rows.
		/// </summary>
		string GetEmployeeConditionByUserid(string userid);
	}
}
