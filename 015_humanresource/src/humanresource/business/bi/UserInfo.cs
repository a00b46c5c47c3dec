/*
 * Gives the four column names of the user info record and their Chinese captions; beside its own
 * userinfoid, the record carries userid, employeeid and deptpositionid. The deptpositionid and
 * employeeid strings match those of other records in this namespace, and both Columns arrays
 * follow declaration order.
 */
using System.Data.SqlClient;


namespace humanresource.business.bi
{	
	#region UserInfoEnColumn Struct
	public struct  UserInfoEnColumn
	{
		public const string USERINFOID = "userinfoid";
		public const string USERID = "userid";
		public const string EMPLOYEEID = "employeeid";
		public const string DEPTPOSITIONID = "deptpositionid";
		
		public static readonly string[] Columns = new string[]
			{
			"userinfoid",
			"userid",
			"employeeid",
			"deptpositionid"
			};
	}
	#endregion

	#region UserInfoCnColumn Struct
	public struct  UserInfoCnColumn
	{
		public const string USERINFOID = "用户信息编号";
		public const string USERID = "用户编号";
		public const string EMPLOYEEID = "员工编号";
		public const string DEPTPOSITIONID = "部门职务编号";
		
		public static readonly string[] Columns = new string[]
			{
			"用户信息编号",
			"用户编号",
			"员工编号",
			"部门职务编号"
			};
	}
	#endregion
}
