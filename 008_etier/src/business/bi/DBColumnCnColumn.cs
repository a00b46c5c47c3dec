/*
 * Chinese captions for the thirteen DBColumn columns, as named constants and as a Columns array in
 * the same order. The array keeps its own copies of the literals.
 */
namespace etier.business.bi {

	// 列名定义
	public struct DBColumnCnColumn {
		public const string DBCOLUMNID = "数据库列编号";
		public const string DBOBJECTID = "数据库对象编号";
		public const string DBCOLUMNNAME = "数据库列名称";
		public const string CHINESENAME = "中文名称";
		public const string DATATYPE = "数据库类型";
		public const string DATALENGTH = "数据长度";
		public const string KINDNAME = "大类名称";
		public const string DEFAULTVALUE = "默认值";
		public const string ISKEY = "是否主键";
		public const string DESCRIPTION = "备注";
		public const string BUILDDATE = "创建日期";
		public const string CHANGEDATE = "最后修改日期";
		public const string MANAGER = "管理员";
		/// <summary>
		/// Order matches the constants above; a caption changed in one list must also change in the
		/// other.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"数据库列编号",
			"数据库对象编号",
			"数据库列名称",
			"中文名称",
			"数据库类型",
			"数据长度",
			"大类名称",
			"默认值",
			"是否主键",
			"备注",
			"创建日期",
			"最后修改日期",
			"管理员"
		};
	}
}
