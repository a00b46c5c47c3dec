namespace salary.business.bi
{
	/// <summary>
	/// BusinessInterface for InsuranceRegister: 保险登记
	/// </summary>
	public interface InsuranceRegisterBI : DefaultInsuranceRegisterBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
