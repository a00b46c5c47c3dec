namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for Item: 金蝶核算项目(t_item)
	/// </summary>
	public interface ItemBI : DefaultItemBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
