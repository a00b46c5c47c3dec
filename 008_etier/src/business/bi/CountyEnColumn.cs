/*
 * Database column names for the two County columns, as constants and a Columns array.
 */
namespace etier.business.bi {

	// 列名定义
	public struct CountyEnColumn {
		public const string COUNTYID = "countyid";
		public const string COUNTYNAME = "countyname";
		public static readonly string[] Columns = new string[] {
			"countyid",
			"countyname"
		};
	}
}
