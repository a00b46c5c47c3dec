/*
 * Chinese captions for the nine BIElement columns, as named constants and as a Columns array in
 * the same order. The array repeats the literals instead of using the constants, so a changed
 * caption must be edited twice.
 */
namespace etier.business.bi {

	// 列名定义
	public struct BIElementCnColumn {
		public const string BIELEMENTID = "业务接口编号";
		public const string BIOBJECTID = "业务对象编号";
		public const string BIELEMENTNAME = "业务接口名称";
		public const string CHINESENAME = "中文名称";
		public const string BIELEMENTTYPE = "业务接口类型";
		public const string DESCRIPTION = "备注";
		public const string BUILDDATE = "建立日期";
		public const string CHANGEDATE = "最后修改日期";
		public const string MANAGER = "管理员";
		public static readonly string[] Columns = new string[] {
			"业务接口编号",
			"业务对象编号",
			"业务接口名称",
			"中文名称",
			"业务接口类型",
			"备注",
			"建立日期",
			"最后修改日期",
			"管理员"
		};
	}
}
