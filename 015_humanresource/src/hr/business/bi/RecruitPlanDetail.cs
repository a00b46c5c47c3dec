namespace hr.business.bi
{
	/// <summary> 招聘计划明细 resid:RecruitPlanDetail </summary>
	public interface RecruitPlanDetailBI : DefaultRecruitPlanDetailBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
	/// <summary> 招聘计划明细(英文字段名) RecruitPlanDetailEnColumn </summary>
	public struct RecruitPlanDetailEnColumn
	{
		/// <summary> 招聘计划明细编号 </summary>
		public const string RECRUITPLANDETAILID = "recruitplandetailid"; 
		/// <summary> 年度用人计划编号 </summary>
		public const string RECRUITPLANID = "recruitplanid"; 
		/// <summary> 部门职务编号 </summary>
		public const string DEPTPOSITIONID = "deptpositionid"; 
		/// <summary> 职务名称 </summary>
		public const string POSITIONNAME = "positionname"; 
		/// <summary> 当前人数 </summary>
		public const string CURRENTCOUNT = "currentcount"; 
		/// <summary> 增补人数 </summary>
		public const string CHANGECOUNT = "changecount"; 
		/// <summary> 储备人数 </summary>
		public const string SAVECOUNT = "savecount";

		/// <summary>
		/// Seven field names aligned with RecruitPlanDetailCnColumn.Columns. The three count
		/// fields, "currentcount", "changecount" and "savecount", sit at indexes 4 to 6, in that
		/// order in both arrays.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"recruitplandetailid",
				"recruitplanid",
				"deptpositionid",
				"positionname",
				"currentcount",
				"changecount",
				"savecount"
			};
	}
	/// <summary> 招聘计划明细(中文字段名) RecruitPlanDetailCnColumn </summary>
	public struct RecruitPlanDetailCnColumn
	{
		/// <summary> 招聘计划明细编号 </summary>
		public const string RECRUITPLANDETAILID = "招聘计划明细编号"; 
		/// <summary> 年度用人计划编号 </summary>
		public const string RECRUITPLANID = "年度用人计划编号"; 
		/// <summary> 部门职务编号 </summary>
		public const string DEPTPOSITIONID = "部门职务编号"; 
		/// <summary> 职务名称 </summary>
		public const string POSITIONNAME = "职务名称"; 
		/// <summary> 当前人数 </summary>
		public const string CURRENTCOUNT = "当前人数"; 
		/// <summary> 增补人数 </summary>
		public const string CHANGECOUNT = "增补人数"; 
		/// <summary> 储备人数 </summary>
		public const string SAVECOUNT = "储备人数";

		/// <summary>
		/// Parallels RecruitPlanDetailEnColumn.Columns. 当前人数, 增补人数 and 储备人数 must keep the same
		/// order as the count fields they label.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"招聘计划明细编号",
				"年度用人计划编号",
				"部门职务编号",
				"职务名称",
				"当前人数",
				"增补人数",
				"储备人数"
			};
	}
}
