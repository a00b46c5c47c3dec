namespace hr.business.bi
{
	/// <summary> 复职申请 resid:RecoverApply </summary>
	public interface RecoverApplyBI : DefaultRecoverApplyBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
	/// <summary> 复职申请(英文字段名) RecoverApplyEnColumn </summary>
	public struct RecoverApplyEnColumn
	{
		/// <summary> 复职申请编号 </summary>
		public const string RECOVERAPPLYID = "recoverapplyid"; 
		/// <summary> 员工编号 </summary>
		public const string EMPLOYEEID = "employeeid"; 
		/// <summary> 复职日期 </summary>
		public const string RECOVERDATE = "recoverdate"; 
		/// <summary> 复职部门编号 </summary>
		public const string DEPTID = "deptid"; 
		/// <summary> 复职部门名称 </summary>
		public const string DEPTNAME = "deptname"; 
		/// <summary> 复职职务名称 </summary>
		public const string POSITIONNAME = "positionname"; 
		/// <summary> 员工类型 </summary>
		public const string EMPLOYEETYPE = "employeetype"; 
		/// <summary> 工种 </summary>
		public const string POSITIONTYPE = "positiontype"; 
		/// <summary> 员工状态 </summary>
		public const string EMPLOYEESTATUS = "employeestatus"; 
		/// <summary> 复职原因 </summary>
		public const string RECOVERCAUSE = "recovercause"; 
		/// <summary> 状态 </summary>
		public const string STATUS = "status"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "description";

		/// <summary>
		/// Twelve field names aligned with RecoverApplyCnColumn.Columns, in hr.business.bi. Both
		/// "deptid" and "deptname" are stored, at indexes 3 and 4.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"recoverapplyid",
				"employeeid",
				"recoverdate",
				"deptid",
				"deptname",
				"positionname",
				"employeetype",
				"positiontype",
				"employeestatus",
				"recovercause",
				"status",
				"description"
			};
	}
	/// <summary> 复职申请(中文字段名) RecoverApplyCnColumn </summary>
	public struct RecoverApplyCnColumn
	{
		/// <summary> 复职申请编号 </summary>
		public const string RECOVERAPPLYID = "复职申请编号"; 
		/// <summary> 员工编号 </summary>
		public const string EMPLOYEEID = "员工编号"; 
		/// <summary> 复职日期 </summary>
		public const string RECOVERDATE = "复职日期"; 
		/// <summary> 复职部门编号 </summary>
		public const string DEPTID = "复职部门编号"; 
		/// <summary> 复职部门名称 </summary>
		public const string DEPTNAME = "复职部门名称"; 
		/// <summary> 复职职务名称 </summary>
		public const string POSITIONNAME = "复职职务名称"; 
		/// <summary> 员工类型 </summary>
		public const string EMPLOYEETYPE = "员工类型"; 
		/// <summary> 工种 </summary>
		public const string POSITIONTYPE = "工种"; 
		/// <summary> 员工状态 </summary>
		public const string EMPLOYEESTATUS = "员工状态"; 
		/// <summary> 复职原因 </summary>
		public const string RECOVERCAUSE = "复职原因"; 
		/// <summary> 状态 </summary>
		public const string STATUS = "状态"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "备注";

		/// <summary>
		/// Parallels RecoverApplyEnColumn.Columns. 员工状态 at index 8 labels "employeestatus", and 状态
		/// at index 10 labels "status".
		/// </summary>
		public static readonly string[] Columns = 
			{
				"复职申请编号",
				"员工编号",
				"复职日期",
				"复职部门编号",
				"复职部门名称",
				"复职职务名称",
				"员工类型",
				"工种",
				"员工状态",
				"复职原因",
				"状态",
				"备注"
			};
	}
}
