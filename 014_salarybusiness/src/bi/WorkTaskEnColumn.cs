namespace salary.business.bi
{
	/// <summary>
	/// Lowercase column names of t_worktask.
	/// </summary>
	public struct WorkTaskEnColumn
	{
		/// <summary>
		///计件任务编号
		/// </summary>
		public const string WORKTASKID = "worktaskid";

		/// <summary>
		///生产计划代码
		/// </summary>
		public const string PRODUCEPLANNO = "produceplanno";

		/// <summary>
		///产品代码
		/// </summary>
		public const string PRODUCTNO = "productno";

		/// <summary>
		///产品名称
		/// </summary>
		public const string PRODUCTNAME = "productname";

		/// <summary>
		///工序代码
		/// </summary>
		public const string WORKPROCEDURENO = "workprocedureno";

		/// <summary>
		///工序名称
		/// </summary>
		public const string WORKPROCEDURENAME = "workprocedurename";

		/// <summary>
		///员工代码
		/// </summary>
		public const string EMPLOYEEID = "employeeid";

		/// <summary>
		///先决任务编号
		/// </summary>
		public const string PREWORKTASKIDS = "preworktaskids";

		/// <summary>
		///数量
		/// </summary>
		public const string QUANTITY = "quantity";

		/// <summary>
		///损坏数量
		/// </summary>
		public const string BADQUANTITY = "badquantity";

		/// <summary>
		///计件单价
		/// </summary>
		public const string UNITPRICE = "unitprice";

		/// <summary>
		///损坏单价
		/// </summary>
		public const string BADPRICE = "badprice";

		/// <summary>
		///金额
		/// </summary>
		public const string AMOUNT = "amount";

		/// <summary>
		///开始时间
		/// </summary>
		public const string STARTTIME = "starttime";

		/// <summary>
		///结束时间
		/// </summary>
		public const string ENDTIME = "endtime";

		/// <summary>
		///状态
		/// </summary>
		public const string STATUS = "status";

		/// <summary>
		///调配员代码
		/// </summary>
		public const string DISPATCHER = "dispatcher";

		/// <summary>
		///审核员代码
		/// </summary>
		public const string AUDITOR = "auditor";

		/// <summary>
		///优先级
		/// </summary>
		public const string PRIORITY = "priority";

		/// <summary>
		/// Order matches the SELECT lists in DefaultWorkTaskBO, whose Retrieve reads record[0] to
		/// record[18] by position. UpdateRows and InsertRows scan this array to pick the columns to
		/// write. A new column must be added to those lists at the same position.
		/// </summary>
		public static readonly string[] Columns = new string[]
		{
			"worktaskid",
			"produceplanno",
			"productno",
			"productname",
			"workprocedureno",
			"workprocedurename",
			"employeeid",
			"preworktaskids",
			"quantity",
			"badquantity",
			"unitprice",
			"badprice",
			"amount",
			"starttime",
			"endtime",
			"status",
			"dispatcher",
			"auditor",
			"priority"
		};
	}
}
