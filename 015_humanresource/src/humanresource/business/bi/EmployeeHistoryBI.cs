namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for EmployeeHistory: 员工历史
	/// </summary>
	public interface EmployeeHistoryBI : EmployeeBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
