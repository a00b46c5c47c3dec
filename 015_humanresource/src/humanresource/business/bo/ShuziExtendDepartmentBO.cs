namespace humanresource.business.bo
{
	/// <summary>
	/// 数智考勤机的部门接口：etier的部门增删改时同步到考勤机数据库的 Hrms_Dpt 表（列同 DefaultShuziDeptBO）
	/// </summary>
	public class ShuziExtendDepartmentBO : AttMachineDepartmentBO
	{
		public ShuziExtendDepartmentBO() : base("Hrms_Dpt", "DptNo", "DptName", "DptParnt")
		{
		}
	}
}
