namespace etier.business.bi
{
	/// <summary>
	/// 中文列名常量集 表名:t_flow_file 。
	/// 最后更改日期：2004年12月2日 
	/// </summary>
	public struct Flow_FileCnColumn
	{

		//流程附件编号
		public const string FLOW_FILEID = "流程附件编号";

		//流程编号
		public const string FLOWID = "流程编号";

		//文件编号
		public const string FILEID = "文件编号";

		public static readonly string[] Columns = 
		{
			"流程附件编号",
			"流程编号",
			"文件编号"
		};
	}
}
