/*
 * Chinese names for the three RoleProcess columns, in the same order as
 * RoleProcessEnColumn.Columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口RoleProcess实体类的属性的中文列名
	/// </summary>
	public struct RoleProcessCnColumn
	{
		public const string ROLEPROCESSID = "角色操作编号";
		public const string ROLEID = "角色编号";
		public const string PROCESSID = "操作编号";
		public static readonly string[] Columns = new string[]{ ROLEPROCESSID, ROLEID, PROCESSID };
	}
}
