namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for DeptChange: 部门变更
	/// </summary>
	public interface DeptChangeBI : DefaultDeptChangeBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
