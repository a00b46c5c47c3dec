namespace humanresource.business.bi
{
	/// <summary> 职务对象 resid:Privilege </summary>
	public partial interface PrivilegeBI
	{
	}
	/// <summary> 职务对象(英文字段名) PrivilegeEnColumn </summary>
	public struct PrivilegeEnColumn
	{
		/// <summary> 职权范围编号 </summary>
		public const string PRIVILEGEID = "privilegeid"; 
		/// <summary> 部门职务编号 </summary>
		public const string DEPTPOSITIONID = "deptpositionid"; 
		/// <summary> 部门编号 </summary>
		public const string DEPTID = "deptid"; 
		/// <summary> 用户编号 </summary>
		public const string USERID = "userid";

		/// <summary>
		/// Four field names aligned with PrivilegeCnColumn.Columns. Both "deptpositionid" and
		/// "deptid" appear, at indexes 1 and 2.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"privilegeid",
				"deptpositionid",
				"deptid",
				"userid"
			};
	}
	/// <summary> 职务对象(中文字段名) PrivilegeCnColumn </summary>
	public struct PrivilegeCnColumn
	{
		/// <summary> 职权范围编号 </summary>
		public const string PRIVILEGEID = "职权范围编号"; 
		/// <summary> 部门职务编号 </summary>
		public const string DEPTPOSITIONID = "部门职务编号"; 
		/// <summary> 部门编号 </summary>
		public const string DEPTID = "部门编号"; 
		/// <summary> 用户编号 </summary>
		public const string USERID = "用户编号";

		/// <summary>
		/// Index-aligned with PrivilegeEnColumn.Columns. Both arrays hold four entries.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"职权范围编号",
				"部门职务编号",
				"部门编号",
				"用户编号"
			};
	}
}
