namespace humanresource.business.bi
{
	/// <summary>
	/// 考勤机部门表 DEPARTMENTS 的列名，与 DefaultZKDepartmentBO 的查询列同序
	/// </summary>
	public struct ZKDepartmentEnColumn
	{
		public static readonly string[] Columns = new string[] {
			"DEPTID",
			"DEPTNAME",
			"SUPDEPTID"
		};
	}
}
