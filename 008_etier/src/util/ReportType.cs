namespace etier.util
{
	/// <summary>
	/// The kinds of report template (ReportConfigForm lists them; PrintReport prints by them).
	/// </summary>
	public struct ReportType
	{
		public static readonly string[] Types = { "水晶报表", "打印模块", "Excel服务器" };
	}
}
