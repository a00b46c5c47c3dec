namespace etier.business.bi
{
	/// <summary>
	/// 英文列名常量集 表名:t_flow 。
	/// 最后更改日期：2004年12月2日 
	/// </summary>
	public struct FlowEnColumn
	{

		//流程编号
		public const string FLOWID = "flowid";

		//流程名称
		public const string FLOWNAME = "flowname";

		//备注
		public const string DESCRIPTION = "description";

		//流程类型
		public const string FLOWTYPE = "flowtype";

		public static readonly string[] Columns = 
		{
			"flowid",
			"flowname",
			"description",
			"flowtype"
		};
	}
}
