/*
 * Chinese captions for the six DBLog columns, as named constants and as a Columns array in the
 * same order.
 */
namespace etier.business.bi {

	// 列名定义
	public struct DBLogCnColumn {
		public const string DBLOGID = "日志编号";
		public const string LOGTIME = "日志时间";
		public const string USERNAME = "用户";
		public const string OPERATETYPE = "操作类型";
		public const string TABLENAME = "表";
		public const string KEYVALUE = "主键";
		public static readonly string[] Columns = new string[] {
			"日志编号",
			"日志时间",
			"用户",
			"操作类型",
			"表",
			"主键"
		};
	}
}
