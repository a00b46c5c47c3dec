/*
 * Lower-case English names for the three Role columns, in the same order as RoleCnColumn.Columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Role实体类的属性的英文列名
	/// </summary>
	public struct RoleEnColumn
	{
		public const string ROLEID = "roleid";
		public const string ROLENAME = "rolename";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[]{ ROLEID, ROLENAME, DESCRIPTION };
	}
}
