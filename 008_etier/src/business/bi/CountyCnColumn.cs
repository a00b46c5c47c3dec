/*
 * Chinese captions for the two County columns, as constants and a Columns array.
 */
namespace etier.business.bi {

	// 列名定义
	public struct CountyCnColumn {
		public const string COUNTYID = "县市编号";
		public const string COUNTYNAME = "县市名称";
		public static readonly string[] Columns = new string[] {
			"县市编号",
			"县市名称"
		};
	}
}
