/*
 * Lower-case English names for the three RoleProcess columns. Columns matches
 * RoleProcessCnColumn.Columns index for index.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口RoleProcess实体类的属性的英文列名
	/// </summary>
	public struct RoleProcessEnColumn
	{
		public const string ROLEPROCESSID = "roleprocessid";
		public const string ROLEID = "roleid";
		public const string PROCESSID = "processid";
		public static readonly string[] Columns = new string[]{ ROLEPROCESSID, ROLEID, PROCESSID };
	}
}
