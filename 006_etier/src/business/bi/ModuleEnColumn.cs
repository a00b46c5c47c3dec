/*
 * Lower-case English names for the seven Module columns. Columns keeps declaration order, so index
 * i matches ModuleCnColumn.Columns; for example, index 5 is ORDERCOLUMN, named there as the sort
 * column.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Module实体类的属性的英文列名
	/// </summary>
	public struct ModuleEnColumn
	{
		public const string MODULEID = "moduleid";
		public const string PARENTMODULEID = "parentmoduleid";
		public const string ENMODULENAME = "enmodulename";
		public const string MODULENAME = "modulename";
		public const string URL = "url";
		public const string ORDERCOLUMN = "ordercolumn";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[]{ MODULEID, PARENTMODULEID, ENMODULENAME, MODULENAME, URL, ORDERCOLUMN, DESCRIPTION };
	}
}
