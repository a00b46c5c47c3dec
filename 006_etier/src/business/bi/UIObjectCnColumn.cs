/*
 * Chinese names for the ten UIObject columns: ids, names, type, notes, build and change dates and
 * the manager. Columns keeps the same order as UIObjectEnColumn.Columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口UIObject实体类的属性的中文列名
	/// </summary>
	public struct UIObjectCnColumn
	{
		public const string UIOBJECTID = "界面对象编号";
		public const string SYSTEMID = "系统编号";
		public const string MODULEID = "模块编号";
		public const string UIOBJECTNAME = "界面对象名称";
		public const string CHINESENAME = "中文名称";
		public const string UIOBJECTTYPE = "界面对象类型";
		public const string DESCRIPTION = "备注";
		public const string BUILDDATE = "创建日期";
		public const string CHANGEDATE = "最后修改日期";
		public const string MANAGER = "管理员";
		public static readonly string[] Columns = new string[]{ UIOBJECTID, SYSTEMID, MODULEID, UIOBJECTNAME, CHINESENAME, UIOBJECTTYPE, DESCRIPTION, BUILDDATE, CHANGEDATE, MANAGER };
	}
}
