/*
 * Chinese names for the seven Module columns. Columns uses the order of ModuleEnColumn.Columns,
 * and ENMODULENAME and MODULENAME are named separately as the English and Chinese module names.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Module实体类的属性的中文列名
	/// </summary>
	public struct ModuleCnColumn
	{
		public const string MODULEID = "模块编号";
		public const string PARENTMODULEID = "父模块编号";
		public const string ENMODULENAME = "英文模块名";
		public const string MODULENAME = "中文模块名";
		public const string URL = "网址";
		public const string ORDERCOLUMN = "排序列";
		public const string DESCRIPTION = "描述";
		public static readonly string[] Columns = new string[]{ MODULEID, PARENTMODULEID, ENMODULENAME, MODULENAME, URL, ORDERCOLUMN, DESCRIPTION };
	}
}
