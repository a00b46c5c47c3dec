/*
 * Chinese captions that DefaultActivity_statusBO.QueryByCondition puts on the three
 * u_activity_status result columns when Chinese names are turned on.
 */
namespace etier.business.bi {

	// 列名定义
	public struct Activity_statusCnColumn {
		public const string ACTIVITY_STATUSID = "动作状态编号";
		public const string ACTIVITYID = "动作编号";
		public const string STATUSID = "状态编号";
		public static readonly string[] Columns = new string[] {
			"动作状态编号",
			"动作编号",
			"状态编号"
		};
	}
}
