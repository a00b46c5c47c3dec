/*
 * Lower-case English names for the three Role_activity columns. Columns matches
 * Role_activityCnColumn.Columns index for index.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Role_activity实体类的属性的英文列名
	/// </summary>
	public struct Role_activityEnColumn
	{
		public const string ROLE_ACTIVITYID = "role_activityid";
		public const string ROLEID = "roleid";
		public const string ACTIVITYID = "activityid";
		public static readonly string[] Columns = new string[]{ ROLE_ACTIVITYID, ROLEID, ACTIVITYID };
	}
}
