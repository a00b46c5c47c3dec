/*
 * Database column names for the six ColumnGroup columns, as constants and as a Columns array that
 * repeats them in declaration order.
 */
namespace etier.business.bi {

	// 列名定义
	public struct ColumnGroupEnColumn {
		public const string COLUMNGROUPID = "columngroupid";
		public const string USERID = "userid";
		public const string TABLENAME = "tablename";
		public const string GROUPNAME = "groupname";
		public const string DISPLAYITEMS = "displayitems";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[] {
			"columngroupid",
			"userid",
			"tablename",
			"groupname",
			"displayitems",
			"description"
		};
	}
}
