/*
 * Lower-case English names for the eight SystemModule columns. Columns keeps declaration order,
 * matching SystemModuleCnColumn.Columns; for example, indexes 5 and 6 are BUILDDATE and CHANGEDATE
 * in both.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口SystemModule实体类的属性的英文列名
	/// </summary>
	public struct SystemModuleEnColumn
	{
		public const string MODULEID = "moduleid";
		public const string SYSTEMID = "systemid";
		public const string MODULENAME = "modulename";
		public const string CHINESENAME = "chinesename";
		public const string DESCRIPTION = "description";
		public const string BUILDDATE = "builddate";
		public const string CHANGEDATE = "changedate";
		public const string MANAGER = "manager";
		public static readonly string[] Columns = new string[]{ MODULEID, SYSTEMID, MODULENAME, CHINESENAME, DESCRIPTION, BUILDDATE, CHANGEDATE, MANAGER };
	}
}
