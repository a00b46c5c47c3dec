namespace hr.business.bi
{
	/// <summary> 年度用人计划 resid:RecruitPlan </summary>
	public interface RecruitPlanBI : DefaultRecruitPlanBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
	/// <summary> 年度用人计划(英文字段名) RecruitPlanEnColumn </summary>
	public struct RecruitPlanEnColumn
	{
		/// <summary> 年度用人计划编号 </summary>
		public const string RECRUITPLANID = "recruitplanid"; 
		/// <summary> 年度 </summary>
		public const string RECRUITYEAR = "recruityear"; 
		/// <summary> 部门编号 </summary>
		public const string DEPTID = "deptid"; 
		/// <summary> 用人说明 </summary>
		public const string RECRUITDESC = "recruitdesc"; 
		/// <summary> 当前状态 </summary>
		public const string STATUS = "status"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "description";

		/// <summary>
		/// Six field names aligned with RecruitPlanCnColumn.Columns. "recruitplanid" is the value
		/// RecruitPlanDetail rows carry in their own "recruitplanid" field.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"recruitplanid",
				"recruityear",
				"deptid",
				"recruitdesc",
				"status",
				"description"
			};
	}
	/// <summary> 年度用人计划(中文字段名) RecruitPlanCnColumn </summary>
	public struct RecruitPlanCnColumn
	{
		/// <summary> 年度用人计划编号 </summary>
		public const string RECRUITPLANID = "年度用人计划编号"; 
		/// <summary> 年度 </summary>
		public const string RECRUITYEAR = "年度"; 
		/// <summary> 部门编号 </summary>
		public const string DEPTID = "部门编号"; 
		/// <summary> 用人说明 </summary>
		public const string RECRUITDESC = "用人说明"; 
		/// <summary> 当前状态 </summary>
		public const string STATUS = "当前状态"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "备注";

		/// <summary>
		/// Index-aligned with RecruitPlanEnColumn.Columns. Both arrays hold six entries.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"年度用人计划编号",
				"年度",
				"部门编号",
				"用人说明",
				"当前状态",
				"备注"
			};
	}
}
