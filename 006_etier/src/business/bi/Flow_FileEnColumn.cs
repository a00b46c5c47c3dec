namespace etier.business.bi
{
	/// <summary>
	/// 英文列名常量集 表名:t_flow_file 。
	/// 最后更改日期：2004年12月2日 
	/// </summary>
	public struct Flow_FileEnColumn
	{

		//流程附件编号
		public const string FLOW_FILEID = "flow_fileid";

		//流程编号
		public const string FLOWID = "flowid";

		//文件编号
		public const string FILEID = "fileid";

		public static readonly string[] Columns = 
		{
			"flow_fileid",
			"flowid",
			"fileid"
		};
	}
}
