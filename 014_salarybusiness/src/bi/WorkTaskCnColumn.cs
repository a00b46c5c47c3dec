namespace salary.business.bi
{
	/// <summary>
	/// Chinese captions for t_worktask.
	/// </summary>
	public struct WorkTaskCnColumn
	{
		/// <summary>
		///计件任务编号
		/// </summary>
		public const string WORKTASKID = "计件任务编号";

		/// <summary>
		///生产计划代码
		/// </summary>
		public const string PRODUCEPLANNO = "生产计划代码";

		/// <summary>
		///产品代码
		/// </summary>
		public const string PRODUCTNO = "产品代码";

		/// <summary>
		///产品名称
		/// </summary>
		public const string PRODUCTNAME = "产品名称";

		/// <summary>
		///工序代码
		/// </summary>
		public const string WORKPROCEDURENO = "工序代码";

		/// <summary>
		///工序名称
		/// </summary>
		public const string WORKPROCEDURENAME = "工序名称";

		/// <summary>
		///员工编号
		/// </summary>
		public const string EMPLOYEEID = "员工编号";

		/// <summary>
		///先决任务编号
		/// </summary>
		public const string PREWORKTASKIDS = "先决任务编号";

		/// <summary>
		///数量
		/// </summary>
		public const string QUANTITY = "数量";

		/// <summary>
		///损坏数量
		/// </summary>
		public const string BADQUANTITY = "损坏数量";

		/// <summary>
		///计件单价
		/// </summary>
		public const string UNITPRICE = "计件单价";

		/// <summary>
		///损坏单价
		/// </summary>
		public const string BADPRICE = "损坏单价";

		/// <summary>
		///金额
		/// </summary>
		public const string AMOUNT = "金额";

		/// <summary>
		///开始时间
		/// </summary>
		public const string STARTTIME = "开始时间";

		/// <summary>
		///结束时间
		/// </summary>
		public const string ENDTIME = "结束时间";

		/// <summary>
		///状态
		/// </summary>
		public const string STATUS = "状态";

		/// <summary>
		///调配员
		/// </summary>
		public const string DISPATCHER = "调配员";

		/// <summary>
		///审核员
		/// </summary>
		public const string AUDITOR = "审核员";

		/// <summary>
		///优先级
		/// </summary>
		public const string PRIORITY = "优先级";

		/// <summary>
		/// QueryByCondition sets the caption of WorkTaskEnColumn.Columns[i] to Columns[i] here, so
		/// both arrays need the same length and order. A shifted entry mislabels every later
		/// column, and a shorter array throws partway through, leaving later captions unset.
		/// </summary>
		public static readonly string[] Columns = new string[]
		{
			"计件任务编号",
			"生产计划代码",
			"产品代码",
			"产品名称",
			"工序代码",
			"工序名称",
			"员工编号",
			"先决任务编号",
			"数量",
			"损坏数量",
			"计件单价",
			"损坏单价",
			"金额",
			"开始时间",
			"结束时间",
			"状态",
			"调配员",
			"审核员",
			"优先级"
		};
	}
}
