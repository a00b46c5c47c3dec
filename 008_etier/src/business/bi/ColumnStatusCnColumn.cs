/*
 * Caption constants and a Columns array for the seven ColumnStatus columns. Unlike the other Cn
 * structs, every value here is the lowercase database name, the same as in ColumnStatusEnColumn.
 */
namespace etier.business.bi {

	// 列名定义
	public struct ColumnStatusCnColumn {
		public const string COLUMNSTATUSID = "columnstatusid";
		public const string TABLENAME = "tablename";
		public const string USERID = "userid";
		public const string COLUMNINDEX = "columnindex";
		public const string COLUMNSTATUS = "columnstatus";
		public const string COLUMNWIDTH = "columnwidth";
		public const string AGGREGATEFUNCTION = "aggregatefunction";
		public static readonly string[] Columns = new string[] {
			"columnstatusid",
			"tablename",
			"userid",
			"columnindex",
			"columnstatus",
			"columnwidth",
			"aggregatefunction"
		};
	}
}
