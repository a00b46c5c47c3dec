namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for SalaryLevelRef: 工资级别对照
	/// </summary>
	public interface SalaryLevelRefBI : DefaultSalaryLevelRefBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
