namespace humanresource.business.bi
{
	/// <summary>
	/// 编辑语句的表列信息（英文定义文件）
	/// </summary>
	public struct DBScriptEnColumn
	{
		/// <summary>
		/// 脚本编号(Key)
		/// </summary>
		public const string DBSCRIPTID = "dbscriptid";
		/// <summary>
		/// 脚本名称
		/// </summary>
		public const string SCRIPTNAME = "scriptname";
		/// <summary>
		/// 连接类型
		/// </summary>
		public const string CONNTYPE = "conntype";
		/// <summary>
		/// 连接字符串
		/// </summary>
		public const string CONNSTRING = "connstring";
		/// <summary>
		/// 脚本
		/// </summary>
		public const string SCRIPT = "script";
		/// <summary>
		/// 备注
		/// </summary>
		public const string DESCRIPTION = "description";
		/// <summary>
		/// 编辑语句所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"dbscriptid",
			"scriptname",
			"conntype",
			"connstring",
			"script",
			"description",
		};
	}

	/// <summary>
	/// 编辑语句的表列信息（中文定义文件）
	/// </summary>
	public struct DBScriptCnColumn
	{
		/// <summary>
		/// 脚本编号
		/// </summary>
		public const string DBSCRIPTID = "脚本编号";
		/// <summary>
		/// 脚本名称
		/// </summary>
		public const string SCRIPTNAME = "脚本名称";
		/// <summary>
		/// 连接类型
		/// </summary>
		public const string CONNTYPE = "连接类型";
		/// <summary>
		/// 连接字符串
		/// </summary>
		public const string CONNSTRING = "连接字符串";
		/// <summary>
		/// 脚本
		/// </summary>
		public const string SCRIPT = "脚本";
		/// <summary>
		/// 备注
		/// </summary>
		public const string DESCRIPTION = "备注";
		/// <summary>
		/// 编辑语句所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"脚本编号",
			"脚本名称",
			"连接类型",
			"连接字符串",
			"脚本",
			"备注",
		};
	}
}
