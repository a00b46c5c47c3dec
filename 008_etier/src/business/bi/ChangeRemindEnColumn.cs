/*
 * Database column names for the eight ChangeRemind columns, as constants and as the Columns array.
 * The array lists the same literals in declaration order, so the two must be edited together.
 */
namespace etier.business.bi {

	// 列名定义
	public struct ChangeRemindEnColumn {
		public const string CHANGEREMINDID = "changeremindid";
		public const string USERID = "userid";
		public const string QUERYNAME = "queryname";
		public const string PERIODNAME = "periodname";
		public const string QUERYSQL = "querysql";
		public const string CLASSTYPE = "classtype";
		public const string COLUMNNAME = "columnname";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[] {
			"changeremindid",
			"userid",
			"queryname",
			"periodname",
			"querysql",
			"classtype",
			"columnname",
			"description"
		};
	}
}
