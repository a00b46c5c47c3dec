namespace humanresource.business.bi
{
	/// <summary>
	/// 列定义的表列信息（英文定义文件）
	/// </summary>
	public struct ColumnDefinitionEnColumn
	{
		/// <summary>
		/// 列定义编号(Key)
		/// </summary>
		public const string COLUMNDEFINITIONID = "columndefinitionid";
		/// <summary>
		/// 所属对象名
		/// </summary>
		public const string DBOBJECTNAME = "dbobjectname";
		/// <summary>
		/// 列名
		/// </summary>
		public const string DBCOLUMNNAME = "dbcolumnname";
		/// <summary>
		/// 数据类型
		/// </summary>
		public const string DATATYPE = "datatype";
		/// <summary>
		/// 数据长度
		/// </summary>
		public const string DATALENGTH = "datalength";
		/// <summary>
		/// 大类名称
		/// </summary>
		public const string KINDNAME = "kindname";
		/// <summary>
		/// 默认值或者公式
		/// </summary>
		public const string DEFAULTVALUE = "defaultvalue";
		/// <summary>
		/// 是否主键
		/// </summary>
		public const string ISKEY = "iskey";
		/// <summary>
		/// 备注
		/// </summary>
		public const string DESCRIPTION = "description";
		/// <summary>
		/// 中文名称
		/// </summary>
		public const string CHINESENAME = "chinesename";
		/// <summary>
		/// 列定义所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"columndefinitionid",
			"dbobjectname",
			"dbcolumnname",
			"datatype",
			"datalength",
			"kindname",
			"defaultvalue",
			"iskey",
			"description",
			"chinesename",
		};
	}

	/// <summary>
	/// 列定义的表列信息（中文定义文件）
	/// </summary>
	public struct ColumnDefinitionCnColumn
	{
		/// <summary>
		/// 列定义编号
		/// </summary>
		public const string COLUMNDEFINITIONID = "列定义编号";
		/// <summary>
		/// 所属对象名
		/// </summary>
		public const string DBOBJECTNAME = "所属对象名";
		/// <summary>
		/// 列名
		/// </summary>
		public const string DBCOLUMNNAME = "列名";
		/// <summary>
		/// 数据类型
		/// </summary>
		public const string DATATYPE = "数据类型";
		/// <summary>
		/// 数据长度
		/// </summary>
		public const string DATALENGTH = "数据长度";
		/// <summary>
		/// 大类名称
		/// </summary>
		public const string KINDNAME = "大类名称";
		/// <summary>
		/// 默认值或者公式
		/// </summary>
		public const string DEFAULTVALUE = "默认值或者公式";
		/// <summary>
		/// 是否主键
		/// </summary>
		public const string ISKEY = "是否主键";
		/// <summary>
		/// 备注
		/// </summary>
		public const string DESCRIPTION = "备注";
		/// <summary>
		/// 中文名称
		/// </summary>
		public const string CHINESENAME = "中文名称";
		/// <summary>
		/// 列定义所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"列定义编号",
			"所属对象名",
			"列名",
			"数据类型",
			"数据长度",
			"大类名称",
			"默认值或者公式",
			"是否主键",
			"备注",
			"中文名称",
		};
	}
}
