/*
 * Holds one const string: the Chinese display name of a recruiting site.
 */
namespace renrelio.util
{
	public struct WebSiteNames
	{		
		public const string JOBTEL						= "工作通人才网";		
	}
}
