/*
 * Database column names for the nine BIElement columns, given both as constants and as the Columns
 * array. The array lists the same literals in declaration order, so any column added, renamed or
 * dropped must change both lists together.
 */
namespace etier.business.bi {

	// 列名定义
	public struct BIElementEnColumn {
		public const string BIELEMENTID = "bielementid";
		public const string BIOBJECTID = "biobjectid";
		public const string BIELEMENTNAME = "bielementname";
		public const string CHINESENAME = "chinesename";
		public const string BIELEMENTTYPE = "bielementtype";
		public const string DESCRIPTION = "description";
		public const string BUILDDATE = "builddate";
		public const string CHANGEDATE = "changedate";
		public const string MANAGER = "manager";
		public static readonly string[] Columns = new string[] {
			"bielementid",
			"biobjectid",
			"bielementname",
			"chinesename",
			"bielementtype",
			"description",
			"builddate",
			"changedate",
			"manager"
		};
	}
}
