using etier.business;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// 权限
	/// </summary>
	public partial interface PrivilegeBI : DefaultPrivilegeBI
	{
		/// <summary>
		/// 用户是否可以访问该部门的信息
		/// </summary>
		bool CanAccessByUserid(string userid, string deptid);

		/// <summary>
		/// 岗位是否可以访问该部门的信息
		/// </summary>
		bool CanAccessByDeptpositionid(string deptpositionid, string deptid);

		/// <summary>
		/// 根于某人的权限，该人可以访问的部门的数据
		/// </summary>
		DataView QueryDeptByUserID(string userid);

		/// <summary>
		/// These two return condition text, not rows; the first starts from a user id, the second
		/// from an employee id.
		/// </summary>
		string GetDeptConditionByUserID(string userid);

		string GetDeptConditionByEmployeeID(string employeeid);
	}
}
