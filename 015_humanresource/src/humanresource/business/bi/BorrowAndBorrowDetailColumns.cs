namespace humanresource.business.bi
{
	/// <summary>
	/// 物资领用表的表列信息（英文定义文件）
	/// </summary>
	public struct BorrowEnColumn
	{
		/// <summary>
		/// 领用单号(Key)
		/// </summary>
		public const string BORROWID = "borrowid";
		/// <summary>
		/// 员工编号
		/// </summary>
		public const string EMPLOYEEID = "employeeid";
		/// <summary>
		/// 员工工号
		/// </summary>
		public const string EMPLOYEENO = "employeeno";
		/// <summary>
		/// 员工姓名
		/// </summary>
		public const string EMPLOYEENAME = "employeename";
		/// <summary>
		/// 仓管员
		/// </summary>
		public const string WAREHOUSEMAN = "warehouseman";
		/// <summary>
		/// 审核人
		/// </summary>
		public const string ASSESSOR = "assessor";
		/// <summary>
		/// 领用日期
		/// </summary>
		public const string BORROWDATE = "borrowdate";
		/// <summary>
		/// 备注
		/// </summary>
		public const string DESCRIPTION = "description";
		/// <summary>
		/// 状态
		/// </summary>
		public const string STATUS = "status";
		/// <summary>
		/// 物资领用表所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"borrowid",
			"employeeid",
			"employeeno",
			"employeename",
			"warehouseman",
			"assessor",
			"borrowdate",
			"description",
			"status",
		};
	}

	/// <summary>
	/// 物资领用表的表列信息（中文定义文件）
	/// </summary>
	public struct BorrowCnColumn
	{
		/// <summary>
		/// 领用单号
		/// </summary>
		public const string BORROWID = "领用单号";
		/// <summary>
		/// 员工编号
		/// </summary>
		public const string EMPLOYEEID = "员工编号";
		/// <summary>
		/// 员工工号
		/// </summary>
		public const string EMPLOYEENO = "员工工号";
		/// <summary>
		/// 员工姓名
		/// </summary>
		public const string EMPLOYEENAME = "员工姓名";
		/// <summary>
		/// 仓管员
		/// </summary>
		public const string WAREHOUSEMAN = "仓管员";
		/// <summary>
		/// 审核人
		/// </summary>
		public const string ASSESSOR = "审核人";
		/// <summary>
		/// 领用日期
		/// </summary>
		public const string BORROWDATE = "领用日期";
		/// <summary>
		/// 备注
		/// </summary>
		public const string DESCRIPTION = "备注";
		/// <summary>
		/// 状态
		/// </summary>
		public const string STATUS = "状态";
		/// <summary>
		/// 物资领用表所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"领用单号",
			"员工编号",
			"员工工号",
			"员工姓名",
			"仓管员",
			"审核人",
			"领用日期",
			"备注",
			"状态",
		};
	}
	/// <summary>
	/// 物资领用明细表的表列信息（英文定义文件）
	/// </summary>
	public struct BorrowDetailEnColumn
	{
		/// <summary>
		/// 明细编号(Key)
		/// </summary>
		public const string BORROWDETAILSID = "borrowdetailsid";
		/// <summary>
		/// 领用单编号
		/// </summary>
		public const string BORROWID = "borrowid";
		/// <summary>
		/// 物资编号
		/// </summary>
		public const string RESID = "resid";
		/// <summary>
		/// 物资名称
		/// </summary>
		public const string RESOURCENAME = "resourcename";
		/// <summary>
		/// 单位
		/// </summary>
		public const string UNITS = "units";
		/// <summary>
		/// 单价
		/// </summary>
		public const string PRICE = "price";
		/// <summary>
		/// 数量
		/// </summary>
		public const string AMOUNT = "amount";
		/// <summary>
		/// 金额
		/// </summary>
		public const string TOTAL = "total";
		/// <summary>
		/// 需要归还
		/// </summary>
		public const string NEEDRETURN = "needreturn";
		/// <summary>
		/// 已经归还
		/// </summary>
		public const string HASRETURN = "hasreturn";
		/// <summary>
		/// 归还日期
		/// </summary>
		public const string RETURNDATE = "returndate";
		/// <summary>
		/// 备注
		/// </summary>
		public const string DESCRIPTION = "description";
		/// <summary>
		/// 物资领用明细表所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"borrowdetailsid",
			"borrowid",
			"resid",
			"resourcename",
			"units",
			"price",
			"amount",
			"total",
			"needreturn",
			"hasreturn",
			"returndate",
			"description",
		};
	}

	/// <summary>
	/// 物资领用明细表的表列信息（中文定义文件）
	/// </summary>
	public struct BorrowDetailCnColumn
	{
		/// <summary>
		/// 明细编号
		/// </summary>
		public const string BORROWDETAILSID = "明细编号";
		/// <summary>
		/// 领用单编号
		/// </summary>
		public const string BORROWID = "领用单编号";
		/// <summary>
		/// 物资编号
		/// </summary>
		public const string RESID = "物资编号";
		/// <summary>
		/// 物资名称
		/// </summary>
		public const string RESOURCENAME = "物资名称";
		/// <summary>
		/// 单位
		/// </summary>
		public const string UNITS = "单位";
		/// <summary>
		/// 单价
		/// </summary>
		public const string PRICE = "单价";
		/// <summary>
		/// 数量
		/// </summary>
		public const string AMOUNT = "数量";
		/// <summary>
		/// 金额
		/// </summary>
		public const string TOTAL = "金额";
		/// <summary>
		/// 需要归还
		/// </summary>
		public const string NEEDRETURN = "需要归还";
		/// <summary>
		/// 已经归还
		/// </summary>
		public const string HASRETURN = "已经归还";
		/// <summary>
		/// 归还日期
		/// </summary>
		public const string RETURNDATE = "归还日期";
		/// <summary>
		/// 备注
		/// </summary>
		public const string DESCRIPTION = "备注";
		/// <summary>
		/// 物资领用明细表所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"明细编号",
			"领用单编号",
			"物资编号",
			"物资名称",
			"单位",
			"单价",
			"数量",
			"金额",
			"需要归还",
			"已经归还",
			"归还日期",
			"备注",
		};
	}
}
