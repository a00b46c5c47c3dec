namespace hr.business.bi
{
	/// <summary> 离职申请 resid:LeaveApply </summary>
	public partial interface LeaveApplyBI
	{
	}
	/// <summary> 离职申请(英文字段名) LeaveApplyEnColumn </summary>
	public struct LeaveApplyEnColumn
	{
		/// <summary> 离职申请编号 </summary>
		public const string LEAVEAPPLYID = "leaveapplyid"; 
		/// <summary> 员工编号 </summary>
		public const string EMPLOYEEID = "employeeid"; 
		/// <summary> 入司日期 </summary>
		public const string STARTDATE = "startdate"; 
		/// <summary> 合同到期日 </summary>
		public const string ENDDATE = "enddate"; 
		/// <summary> 离职种类 </summary>
		public const string LEAVETYPE = "leavetype"; 
		/// <summary> 离职日期 </summary>
		public const string LEAVEDATE = "leavedate"; 
		/// <summary> 离职原因 </summary>
		public const string LEAVECAUSE = "leavecause"; 
		/// <summary> 离职说明 </summary>
		public const string LEAVEDESC = "leavedesc"; 
		/// <summary> 离职人员建议 </summary>
		public const string EMPLOYEESAY = "employeesay"; 
		/// <summary> 公司建议 </summary>
		public const string COMPANYSAY = "companysay"; 
		/// <summary> 当前状态 </summary>
		public const string STATUS = "status"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "description";

		/// <summary>
		/// These twelve field names run in the same order as LeaveApplyCnColumn.Columns, so index i
		/// here and index i there name the same field. Adding, removing or reordering an entry
		/// means changing both arrays together. This type lives in hr.business.bi, not
		/// humanresource.business.bi.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"leaveapplyid",
				"employeeid",
				"startdate",
				"enddate",
				"leavetype",
				"leavedate",
				"leavecause",
				"leavedesc",
				"employeesay",
				"companysay",
				"status",
				"description"
			};
	}
	/// <summary> 离职申请(中文字段名) LeaveApplyCnColumn </summary>
	public struct LeaveApplyCnColumn
	{
		/// <summary> 离职申请编号 </summary>
		public const string LEAVEAPPLYID = "离职申请编号"; 
		/// <summary> 员工编号 </summary>
		public const string EMPLOYEEID = "员工编号"; 
		/// <summary> 入司日期 </summary>
		public const string STARTDATE = "入司日期"; 
		/// <summary> 合同到期日 </summary>
		public const string ENDDATE = "合同到期日"; 
		/// <summary> 离职种类 </summary>
		public const string LEAVETYPE = "离职种类"; 
		/// <summary> 离职日期 </summary>
		public const string LEAVEDATE = "离职日期"; 
		/// <summary> 离职原因 </summary>
		public const string LEAVECAUSE = "离职原因"; 
		/// <summary> 离职说明 </summary>
		public const string LEAVEDESC = "离职说明"; 
		/// <summary> 离职人员建议 </summary>
		public const string EMPLOYEESAY = "离职人员建议"; 
		/// <summary> 公司建议 </summary>
		public const string COMPANYSAY = "公司建议"; 
		/// <summary> 当前状态 </summary>
		public const string STATUS = "当前状态"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "备注";

		/// <summary>
		/// Labels parallel LeaveApplyEnColumn.Columns by index, for example index 5 pairs
		/// "leavedate" with 离职日期. The array is static readonly, but its elements can still be
		/// reassigned, and that would change the labels for every caller.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"离职申请编号",
				"员工编号",
				"入司日期",
				"合同到期日",
				"离职种类",
				"离职日期",
				"离职原因",
				"离职说明",
				"离职人员建议",
				"公司建议",
				"当前状态",
				"备注"
			};
	}
}
