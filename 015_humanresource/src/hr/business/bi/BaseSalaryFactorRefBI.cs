namespace hr.business.bi
{
	/// <summary>
	/// BusinessInterface for BaseSalaryFactorRef: 基本工资系数对照
	/// </summary>
	public interface BaseSalaryFactorRefBI : DefaultBaseSalaryFactorRefBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
