/*
 * Chinese names for the three Role_activity columns. Columns keeps the order of
 * Role_activityEnColumn.Columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Role_activity实体类的属性的中文列名
	/// </summary>
	public struct Role_activityCnColumn
	{
		public const string ROLE_ACTIVITYID = "角色动作编号";
		public const string ROLEID = "角色编号";
		public const string ACTIVITYID = "动作编号";
		public static readonly string[] Columns = new string[]{ ROLE_ACTIVITYID, ROLEID, ACTIVITYID };
	}
}
