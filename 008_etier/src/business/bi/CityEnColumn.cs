/*
 * Database column names of the two City columns, as constants and a Columns array.
 */
namespace etier.business.bi {

	// 列名定义
	public struct CityEnColumn {
		public const string CITYID = "cityid";
		public const string CITYNAME = "cityname";
		public static readonly string[] Columns = new string[] {
			"cityid",
			"cityname"
		};
	}
}
