namespace salary.business.bi
{
	/// <summary>
	/// BusinessInterface for PERule: 绩效规则
	/// </summary>
	public interface PERuleBI : DefaultPERuleBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
