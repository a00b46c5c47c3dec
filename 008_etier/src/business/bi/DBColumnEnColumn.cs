/*
 * Database column names for the thirteen DBColumn columns, as constants and as a Columns array.
 * The array repeats every literal in declaration order instead of referring to the constants.
 */
namespace etier.business.bi {

	// 列名定义
	public struct DBColumnEnColumn {
		public const string DBCOLUMNID = "dbcolumnid";
		public const string DBOBJECTID = "dbobjectid";
		public const string DBCOLUMNNAME = "dbcolumnname";
		public const string CHINESENAME = "chinesename";
		public const string DATATYPE = "datatype";
		public const string DATALENGTH = "datalength";
		public const string KINDNAME = "kindname";
		public const string DEFAULTVALUE = "defaultvalue";
		public const string ISKEY = "iskey";
		public const string DESCRIPTION = "description";
		public const string BUILDDATE = "builddate";
		public const string CHANGEDATE = "changedate";
		public const string MANAGER = "manager";
		/// <summary>
		/// Keep this list in step with the constants above; adding, renaming or dropping a column
		/// needs both edits.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"dbcolumnid",
			"dbobjectid",
			"dbcolumnname",
			"chinesename",
			"datatype",
			"datalength",
			"kindname",
			"defaultvalue",
			"iskey",
			"description",
			"builddate",
			"changedate",
			"manager"
		};
	}
}
