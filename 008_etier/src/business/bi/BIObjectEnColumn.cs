/*
 * Database column names for the ten BIObject columns, as constants and as the Columns array. The
 * array repeats every literal in declaration order instead of referring to the constants, so a
 * column change must be made in both places to keep them matching.
 */
namespace etier.business.bi {

	// 列名定义
	public struct BIObjectEnColumn {
		public const string BIOBJECTID = "biobjectid";
		public const string SYSTEMID = "systemid";
		public const string MODULEID = "moduleid";
		public const string BIOBJECTNAME = "biobjectname";
		public const string CHINESENAME = "chinesename";
		public const string BIOBJECTTYPE = "biobjecttype";
		public const string DESCRIPTION = "description";
		public const string BUILDDATE = "builddate";
		public const string CHANGEDATE = "changedate";
		public const string MANAGER = "manager";
		public static readonly string[] Columns = new string[] {
			"biobjectid",
			"systemid",
			"moduleid",
			"biobjectname",
			"chinesename",
			"biobjecttype",
			"description",
			"builddate",
			"changedate",
			"manager"
		};
	}
}
