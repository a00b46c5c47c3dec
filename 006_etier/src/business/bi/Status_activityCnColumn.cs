/*
 * Chinese names for the three Status_activity columns. Columns keeps the order of
 * Status_activityEnColumn.Columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Status_activity实体类的属性的中文列名
	/// </summary>
	public struct Status_activityCnColumn
	{
		public const string STATUS_ACTIVITYID = "状态动作编号";
		public const string STATUSID = "状态编号";
		public const string ACTIVITYID = "动作编号";
		public static readonly string[] Columns = new string[]{ STATUS_ACTIVITYID, STATUSID, ACTIVITYID };
	}
}
