namespace etier.business.bi
{
	/// <summary>
	/// 中文列名常量集 表名:t_file 。
	/// 最后更改日期：2004年12月2日 
	/// </summary>
	public struct FileCnColumn
	{

		//文件编号
		public const string FILEID = "文件编号";

		//文件名称
		public const string FILENAME = "文件名称";

		//文件类型
		public const string FILETYPE = "文件类型";

		//物理名称
		public const string PHYSICALNAME = "物理名称";

		//创建日期
		public const string CREATEDATE = "创建日期";

		//修改日期
		public const string CHANGEDATE = "修改日期";

		//是否压缩
		public const string ISZIPPED = "是否压缩";

		//备注
		public const string DESCRIPTION = "备注";

		public static readonly string[] Columns = 
		{
			"文件编号",
			"文件名称",
			"文件类型",
			"物理名称",
			"创建日期",
			"修改日期",
			"是否压缩",
			"备注"
		};
	}
}
