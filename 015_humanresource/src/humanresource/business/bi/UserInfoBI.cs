/*
 * Extends DefaultUserInfoBI with a retrieve by user id, a name lookup, and DataView lookups by
 * employee or position.
 */
using humanresource.business;
using etier.business;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// 用户信息
	/// </summary>
	public interface UserInfoBI : DefaultUserInfoBI
	{
		/// <summary>
		/// Reports success as a bool rather than returning the record.
		/// </summary>
		bool RetrieveByUserID(string userid);
		string GetEmployeeNameByUserID(string userid);
		DataView QueryByEmployeeID(string employeeid);
		DataView QueryByDeptPositionID(string deptpositionid);
	}
}
