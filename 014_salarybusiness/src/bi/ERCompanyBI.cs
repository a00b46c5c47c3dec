namespace salary.business.bi
{
	/// <summary>
	/// BusinessInterface for ERCompany: 公司
	/// </summary>
	public interface ERCompanyBI : DefaultERCompanyBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
