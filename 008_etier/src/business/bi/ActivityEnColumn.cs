/*
 * Database column names of the activity table, as constants and as a Columns array in declaration
 * order. The array repeats each literal, so a renamed column must be changed in both places.
 */
namespace etier.business.bi {

	// 列名定义
	public struct ActivityEnColumn {
		public const string ACTIVITYID = "activityid";
		public const string FLOWID = "flowid";
		public const string ACTIVITYNAME = "activityname";
		public const string DESCRIPTION = "description";
		public const string ISACTION = "isaction";
		public static readonly string[] Columns = new string[] {
			"activityid",
			"flowid",
			"activityname",
			"description",
			"isaction"
		};
	}
}
