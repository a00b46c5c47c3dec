/*
 * Lower-case English names for the three Status_activity columns. Columns matches
 * Status_activityCnColumn.Columns index for index.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Status_activity实体类的属性的英文列名
	/// </summary>
	public struct Status_activityEnColumn
	{
		public const string STATUS_ACTIVITYID = "status_activityid";
		public const string STATUSID = "statusid";
		public const string ACTIVITYID = "activityid";
		public static readonly string[] Columns = new string[]{ STATUS_ACTIVITYID, STATUSID, ACTIVITYID };
	}
}
