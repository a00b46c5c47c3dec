/*
 * Database column names for the ten DBObject columns, as constants and as the Columns array. The
 * array repeats each literal in declaration order instead of using the constants, so the two must
 * be changed together.
 */
namespace etier.business.bi {

	// 列名定义
	public struct DBObjectEnColumn {
		public const string DBOBJECTID = "dbobjectid";
		public const string SYSTEMID = "systemid";
		public const string MODULEID = "moduleid";
		public const string DBOBJECTNAME = "dbobjectname";
		public const string CHINESENAME = "chinesename";
		public const string DBOBJECTTYPE = "dbobjecttype";
		public const string DESCRIPTION = "description";
		public const string BUILDDATE = "builddate";
		public const string CHANGEDATE = "changedate";
		public const string MANAGER = "manager";
		public static readonly string[] Columns = new string[] {
			"dbobjectid",
			"systemid",
			"moduleid",
			"dbobjectname",
			"chinesename",
			"dbobjecttype",
			"description",
			"builddate",
			"changedate",
			"manager"
		};
	}
}
