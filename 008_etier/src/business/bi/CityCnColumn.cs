/*
 * Chinese captions for the two City columns, as constants and a Columns array.
 */
namespace etier.business.bi {

	// 列名定义
	public struct CityCnColumn {
		public const string CITYID = "城市编号";
		public const string CITYNAME = "城市名称";
		public static readonly string[] Columns = new string[] {
			"城市编号",
			"城市名称"
		};
	}
}
