namespace humanresource.business.bi
{
	/// <summary>
	/// 合同的表列信息（英文定义文件）
	/// </summary>
	public struct ContractEnColumn
	{
		/// <summary>
		/// 合同编号(Key)
		/// </summary>
		public const string CONTRACTID = "contractid";
		/// <summary>
		/// 合同类型
		/// </summary>
		public const string CONTRACTTYPE = "contracttype";
		/// <summary>
		/// 员工编号
		/// </summary>
		public const string EMPLOYEEID = "employeeid";
		/// <summary>
		/// 签订日期
		/// </summary>
		public const string SIGNDATE = "signdate";
		/// <summary>
		/// 合同名称
		/// </summary>
		public const string CONTRACTNAME = "contractname";
		/// <summary>
		/// 开始日期
		/// </summary>
		public const string STARTDATE = "startdate";
		/// <summary>
		/// 结束日期
		/// </summary>
		public const string ENDDATE = "enddate";
		/// <summary>
		/// 描述
		/// </summary>
		public const string DESCRIPTION = "description";
		/// <summary>
		/// 状态
		/// </summary>
		public const string STATUS = "status";
		/// <summary>
		/// 档案号
		/// </summary>
		public const string FILENO = "fileno";
		/// <summary>
		/// 文档编号
		/// </summary>
		public const string DOCUMENTID = "documentid";
		/// <summary>
		/// 是否无限
		/// </summary>
		public const string HASENDDATE = "hasenddate";
		/// <summary>
		/// 试用结束日期
		/// </summary>
		public const string DIFFNUMBER = "diffnumber";
		/// <summary>
		/// 合同表所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"contractid",
			"contracttype",
			"employeeid",
			"signdate",
			"contractname",
			"startdate",
			"enddate",
			"description",
			"status",
            "documentid",
			"hasenddate",
			"diffnumber",
			"fileno",
		};
	}

	/// <summary>
	/// 合同的表列信息（中文定义文件）
	/// </summary>
	public struct ContractCnColumn
	{
		/// <summary>
		/// 合同编号
		/// </summary>
		public const string CONTRACTID = "合同编号";
		/// <summary>
		/// 合同类型
		/// </summary>
		public const string CONTRACTTYPE = "合同类型";
		/// <summary>
		/// 员工编号
		/// </summary>
		public const string EMPLOYEEID = "员工编号";
		/// <summary>
		/// 签订日期
		/// </summary>
		public const string SIGNDATE = "签订日期";
		/// <summary>
		/// 合同名称
		/// </summary>
		public const string CONTRACTNAME = "合同名称";
		/// <summary>
		/// 开始日期
		/// </summary>
		public const string STARTDATE = "开始日期";
		/// <summary>
		/// 结束日期
		/// </summary>
		public const string ENDDATE = "结束日期";
		/// <summary>
		/// 描述
		/// </summary>
		public const string DESCRIPTION = "描述";
		/// <summary>
		/// 状态
		/// </summary>
		public const string STATUS = "状态";
		/// <summary>
		/// 文档编号
		/// </summary>
		public const string DOCUMENTID = "文档编号";
		/// <summary>
		/// 是否无限
		/// </summary>
		public const string HASENDDATE = "是否无限期";
		/// <summary>
		/// 试用结束日期
		/// </summary>
		public const string DIFFNUMBER = "试用结束日期";
		/// <summary>
		/// 档案号
		/// </summary>
		public const string FILENO = "档案号";
		/// <summary>
		/// 合同表所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"合同编号",
			"合同类型",
			"员工编号",
			"签订日期",
			"合同名称",
			"开始日期",
			"结束日期",
			"描述",
			"状态",
			"文档编号",
			"是否无限期",
			"试用结束日期",
			"档案号",
		};
	}
}
