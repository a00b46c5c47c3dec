/*
 * Column names of u_activity_status. The order of Columns sets the column order in the INSERT and
 * UPDATE statements that DefaultActivity_statusBO builds for DataViews.
 */
namespace etier.business.bi {

	// 列名定义
	public struct Activity_statusEnColumn {
		public const string ACTIVITY_STATUSID = "activity_statusid";
		public const string ACTIVITYID = "activityid";
		public const string STATUSID = "statusid";
		public static readonly string[] Columns = new string[] {
			"activity_statusid",
			"activityid",
			"statusid"
		};
	}
}
