namespace salary.business.bi
{
	/// <summary>
	/// BusinessInterface for AdjustPrice: 调价
	/// </summary>
	public interface AdjustPriceBI : DefaultAdjustPriceBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
