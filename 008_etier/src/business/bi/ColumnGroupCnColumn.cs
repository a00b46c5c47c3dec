/*
 * Chinese captions for the six ColumnGroup columns, as named constants and as a Columns array in
 * the same order.
 */
namespace etier.business.bi {

	// 列名定义
	public struct ColumnGroupCnColumn {
		public const string COLUMNGROUPID = "显示组编号";
		public const string USERID = "用户编号";
		public const string TABLENAME = "表名";
		public const string GROUPNAME = "组名";
		public const string DISPLAYITEMS = "显示列";
		public const string DESCRIPTION = "备注";
		public static readonly string[] Columns = new string[] {
			"显示组编号",
			"用户编号",
			"表名",
			"组名",
			"显示列",
			"备注"
		};
	}
}
