/*
 * Lower-case English names for the three OrgLevel columns. Columns matches
 * OrgLevelCnColumn.Columns index for index.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口OrgLevel实体类的属性的英文列名
	/// </summary>
	public struct OrgLevelEnColumn
	{
		public const string ORGLEVELID = "orglevelid";
		public const string ORGLEVELNAME = "orglevelname";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[]{ ORGLEVELID, ORGLEVELNAME, DESCRIPTION };
	}
}
