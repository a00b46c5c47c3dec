/*
 * Chinese names for the eight SystemModule columns, including build and last-change dates. Columns
 * keeps the same order as SystemModuleEnColumn.Columns, so equal indexes match.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口SystemModule实体类的属性的中文列名
	/// </summary>
	public struct SystemModuleCnColumn
	{
		public const string MODULEID = "模块编号";
		public const string SYSTEMID = "系统编号";
		public const string MODULENAME = "模块名称";
		public const string CHINESENAME = "中文名称";
		public const string DESCRIPTION = "备注";
		public const string BUILDDATE = "创建日期";
		public const string CHANGEDATE = "最后修改日期";
		public const string MANAGER = "管理员";
		public static readonly string[] Columns = new string[]{ MODULEID, SYSTEMID, MODULENAME, CHINESENAME, DESCRIPTION, BUILDDATE, CHANGEDATE, MANAGER };
	}
}
