/*
 * Database column names for the six DBLog columns, as constants and as a Columns array listing
 * them in declaration order.
 */
namespace etier.business.bi {

	// 列名定义
	public struct DBLogEnColumn {
		public const string DBLOGID = "dblogid";
		public const string LOGTIME = "logtime";
		public const string USERNAME = "username";
		public const string OPERATETYPE = "operatetype";
		public const string TABLENAME = "tablename";
		public const string KEYVALUE = "keyvalue";
		public static readonly string[] Columns = new string[] {
			"dblogid",
			"logtime",
			"username",
			"operatetype",
			"tablename",
			"keyvalue"
		};
	}
}
