namespace salary.business.bi
{
	/// <summary>
	/// BusinessInterface for PELevel: 绩效等级
	/// </summary>
	public interface PELevelBI : DefaultPELevelBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
