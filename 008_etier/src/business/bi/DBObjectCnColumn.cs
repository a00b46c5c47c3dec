/*
 * Chinese captions for the ten DBObject columns, as named constants and as a Columns array in the
 * same order. The two lists hold separate copies of each literal.
 */
namespace etier.business.bi {

	// 列名定义
	public struct DBObjectCnColumn {
		public const string DBOBJECTID = "数据库对象编号";
		public const string SYSTEMID = "系统编号";
		public const string MODULEID = "模块编号";
		public const string DBOBJECTNAME = "数据库对象名称";
		public const string CHINESENAME = "中文名称";
		public const string DBOBJECTTYPE = "数据库对象类型";
		public const string DESCRIPTION = "备注";
		public const string BUILDDATE = "创建日期";
		public const string CHANGEDATE = "最后修改日期";
		public const string MANAGER = "管理员";
		public static readonly string[] Columns = new string[] {
			"数据库对象编号",
			"系统编号",
			"模块编号",
			"数据库对象名称",
			"中文名称",
			"数据库对象类型",
			"备注",
			"创建日期",
			"最后修改日期",
			"管理员"
		};
	}
}
