/*
 * A struct used only to hold one compile-time string constant.
 */
namespace humanresource.business.util
{
	/// <summary>
	/// 取得网页中的数据
	/// </summary>
	public struct WebSiteInfo
	{
		public const string  WEBSITEADD = "Http://hrhost.example/hrserver";
	}
}
