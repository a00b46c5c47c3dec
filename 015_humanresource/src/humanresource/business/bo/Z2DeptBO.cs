namespace humanresource.business.bo
{
	/// <summary>
	/// 中控考勤机的部门接口：etier的部门增删改时同步到考勤机数据库的 DEPARTMENTS 表（列同 ZKDepartmentBO）
	/// </summary>
	public class Z2DeptBO : AttMachineDepartmentBO
	{
		public Z2DeptBO() : base("DEPARTMENTS", "DEPTID", "DEPTNAME", "SUPDEPTID")
		{
		}
	}
}
