namespace etier.business.bi
{
	/// <summary>
	/// 中文列名常量集 表名:t_flowlog 。
	/// 最后更改日期：2004年12月2日 
	/// </summary>
	public struct FlowlogCnColumn
	{

		//流程日志编号
		public const string FLOWLOGID = "流程日志编号";

		//流程编号
		public const string FLOWID = "流程编号";

		//用户编号
		public const string USERID = "用户编号";

		//动作编号
		public const string ACTIVITYID = "动作编号";

		//状态编号
		public const string STATUSID = "状态编号";

		//动作日期
		public const string ACTIVITYDATE = "动作日期";

		//流程对象编号
		public const string FLOWOBJECTID = "流程对象编号";

		public static readonly string[] Columns = 
		{
			"流程日志编号",
			"流程编号",
			"用户编号",
			"动作编号",
			"状态编号",
			"动作日期",
			"流程对象编号"
		};
	}
}
