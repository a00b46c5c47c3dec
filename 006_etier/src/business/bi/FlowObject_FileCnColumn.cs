namespace etier.business.bi
{
	/// <summary>
	/// 中文列名常量集 表名:t_flowobject_file 。
	/// 最后更改日期：2004年12月2日 
	/// </summary>
	public struct FlowObject_FileCnColumn
	{

		//流程对象附件编号
		public const string FLOWOBJECT_FILEID = "流程对象附件编号";

		//流程对象编号
		public const string FLOWOBJECTID = "流程对象编号";

		//文件编号
		public const string FILEID = "文件编号";

		public static readonly string[] Columns = 
		{
			"流程对象附件编号",
			"流程对象编号",
			"文件编号"
		};
	}
}
