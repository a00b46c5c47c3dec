namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for ZKEmployee: 考勤机员工
	/// </summary>
	public interface ZKEmployeeBI : DefaultZKUserInfoBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
