namespace salary.business.bi
{
	/// <summary>
	/// BusinessInterface for InsuranceEffect: 保险生效
	/// </summary>
	public interface InsuranceEffectBI : DefaultInsuranceEffectBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
