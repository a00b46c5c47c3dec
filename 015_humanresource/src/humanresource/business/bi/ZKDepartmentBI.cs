namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for ZKDepartment: 考勤机部门
	/// </summary>
	public interface ZKDepartmentBI : DefaultZKDepartmentBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
