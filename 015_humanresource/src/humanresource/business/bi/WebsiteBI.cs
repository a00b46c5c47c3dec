namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for Website: 招聘网站
	/// </summary>
	public interface WebsiteBI : DefaultWebsiteBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
