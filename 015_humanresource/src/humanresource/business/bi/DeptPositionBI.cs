/*
 * Adds department-position lookups to the DefaultDeptPositionBI record: the queries by department
 * return a DataView, and the Get methods turn a position ID into a single value.
 */
using System.Data;
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	public interface DeptPositionBI : DefaultDeptPositionBI, BusinessInterface, BaseBI 
	{
		#region functions

		DataView QueryByDeptID(string deptid);
		DataView QueryWithCountByDeptID(string deptid);
		DataView QueryWithMultiDeptByCondition( string strWhere);
		decimal GetInitialPositionPay(string deptpositionid);
		bool UpdateAssociatedFile(string strFile);
		string GetDeptNameByID(string deptpositionid); 
		string GetDeptIDByID(string deptpositionid);
		string GetPositionNameByID(string deptpositionid);
		/// <summary>
		/// This is the reverse of the ID-keyed getters: a department ID and a position name give
		/// back a position ID.
		/// </summary>
		string GetIDBy(string deptid,string positionname);
		bool IsShowAlarm(string deptid,string positionname, int newcount);
		#endregion
	}

}
