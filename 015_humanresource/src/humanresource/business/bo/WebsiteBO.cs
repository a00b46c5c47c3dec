namespace humanresource.business.bo 
{
	/// <summary>
	/// 业务对象: WebsiteBO
	/// 功能描述: 网站业务对象
	/// </summary>
	public class WebsiteBO : DefaultWebsiteBO, humanresource.business.bi.WebsiteBI
	{
		/// <summary>
		/// All behaviour comes from DefaultWebsiteBO; this constructor adds nothing.
		/// </summary>
		public WebsiteBO()
		{
			
		}
	}
}
