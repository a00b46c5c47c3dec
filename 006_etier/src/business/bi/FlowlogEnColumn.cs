/*
 * Holds the column names of t_flowlog as seven constants and as a Columns array in the same order.
 * The array is aligned by index with FlowlogCnColumn.Columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 英文列名常量集 表名:t_flowlog 。
	/// 最后更改日期：2004年12月2日 
	/// </summary>
	public struct FlowlogEnColumn
	{

		//流程日志编号
		public const string FLOWLOGID = "flowlogid";

		//流程编号
		public const string FLOWID = "flowid";

		//用户编号
		public const string USERID = "userid";

		//动作编号
		public const string ACTIVITYID = "activityid";

		//状态编号
		public const string STATUSID = "statusid";

		//动作日期
		public const string ACTIVITYDATE = "activitydate";

		//流程对象编号
		public const string FLOWOBJECTID = "flowobjectid";

		/// <summary>
		/// These are literal copies, not references to the constants above, so a name change must
		/// be made in both places.
		/// </summary>
		public static readonly string[] Columns = 
		{
			"flowlogid",
			"flowid",
			"userid",
			"activityid",
			"statusid",
			"activitydate",
			"flowobjectid"
		};
	}
}
