/*
 * Lower-case English names for the ten UIObject columns. Columns keeps declaration order, matching
 * UIObjectCnColumn.Columns index for index; for example, index 5 is UIOBJECTTYPE in both arrays.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口UIObject实体类的属性的英文列名
	/// </summary>
	public struct UIObjectEnColumn
	{
		public const string UIOBJECTID = "uiobjectid";
		public const string SYSTEMID = "systemid";
		public const string MODULEID = "moduleid";
		public const string UIOBJECTNAME = "uiobjectname";
		public const string CHINESENAME = "chinesename";
		public const string UIOBJECTTYPE = "uiobjecttype";
		public const string DESCRIPTION = "description";
		public const string BUILDDATE = "builddate";
		public const string CHANGEDATE = "changedate";
		public const string MANAGER = "manager";
		public static readonly string[] Columns = new string[]{ UIOBJECTID, SYSTEMID, MODULEID, UIOBJECTNAME, CHINESENAME, UIOBJECTTYPE, DESCRIPTION, BUILDDATE, CHANGEDATE, MANAGER };
	}
}
