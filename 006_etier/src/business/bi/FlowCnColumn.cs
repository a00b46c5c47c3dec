namespace etier.business.bi
{
	/// <summary>
	/// 中文列名常量集 表名:t_flow 。
	/// 最后更改日期：2004年12月2日 
	/// </summary>
	public struct FlowCnColumn
	{

		//流程编号
		public const string FLOWID = "流程编号";

		//流程名称
		public const string FLOWNAME = "流程名称";

		//备注
		public const string DESCRIPTION = "备注";

		//流程类型
		public const string FLOWTYPE = "流程类型";

		public static readonly string[] Columns = 
		{
			"流程编号",
			"流程名称",
			"备注",
			"流程类型"
		};
	}
}
