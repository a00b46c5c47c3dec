/*
 * Chinese display captions for the five columns of the activity table, as named constants and as a
 * Columns array in the same order.
 */
namespace etier.business.bi {

	// 列名定义
	public struct ActivityCnColumn {
		public const string ACTIVITYID = "动作编号";
		public const string FLOWID = "流程编号";
		public const string ACTIVITYNAME = "动作名称";
		public const string DESCRIPTION = "备注";
		public const string ISACTION = "是否执行";
		public static readonly string[] Columns = new string[] {
			"动作编号",
			"流程编号",
			"动作名称",
			"备注",
			"是否执行"
		};
	}
}
