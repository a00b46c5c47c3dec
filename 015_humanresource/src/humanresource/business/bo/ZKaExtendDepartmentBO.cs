namespace humanresource.business.bo
{
	/// <summary>
	/// 中卡考勤机的部门接口：etier的部门增删改时同步到考勤机数据库的 Dept 表（列同 DefaultZKaDeptBO）
	/// </summary>
	public class ZKaExtendDepartmentBO : AttMachineDepartmentBO
	{
		public ZKaExtendDepartmentBO() : base("Dept", "DEPTNO", "DEPTNAME", "PARENTNO")
		{
		}
	}
}
