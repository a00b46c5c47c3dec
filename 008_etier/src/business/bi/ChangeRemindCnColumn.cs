/*
 * Chinese captions for the eight ChangeRemind columns, as constants and as a Columns array in the
 * same order. Both hold separate copies of the literals.
 */
namespace etier.business.bi {

	// 列名定义
	public struct ChangeRemindCnColumn {
		public const string CHANGEREMINDID = "系统变动编号";
		public const string USERID = "用户编号";
		public const string QUERYNAME = "查询名称";
		public const string PERIODNAME = "期间";
		public const string QUERYSQL = "查询语句";
		public const string CLASSTYPE = "类";
		public const string COLUMNNAME = "查询列";
		public const string DESCRIPTION = "部门范围权限限制";
		public static readonly string[] Columns = new string[] {
			"系统变动编号",
			"用户编号",
			"查询名称",
			"期间",
			"查询语句",
			"类",
			"查询列",
			"部门范围权限限制"
		};
	}
}
