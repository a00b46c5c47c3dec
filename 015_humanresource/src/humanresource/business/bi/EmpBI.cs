namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for Emp: 金蝶职员(t_emp)
	/// </summary>
	public interface EmpBI : DefaultEmpBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
