namespace hr.business.bi
{
	/// <summary> 考评明细 resid:RecruitAuditDetail </summary>
	public interface RecruitAuditDetailBI : DefaultRecruitAuditDetailBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
	/// <summary> 考评明细(英文字段名) RecruitAuditDetailEnColumn </summary>
	public struct RecruitAuditDetailEnColumn
	{
		/// <summary> 考评明细编号 </summary>
		public const string RECRUITAUDITDETAILID = "recruitauditdetailid"; 
		/// <summary> 评分项目 </summary>
		public const string ITEMNAME = "itemname"; 
		/// <summary> 成绩 </summary>
		public const string PERFORMANCE = "performance"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "description"; 
		/// <summary> 考评记录编号 </summary>
		public const string RECRUITAUDITID = "recruitauditid";

		/// <summary>
		/// Five field names aligned with RecruitAuditDetailCnColumn.Columns. "recruitauditid" is
		/// last here but second in RecruitAuditEnColumn, so positions are not shared across types.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"recruitauditdetailid",
				"itemname",
				"performance",
				"description",
				"recruitauditid"
			};
	}
	/// <summary> 考评明细(中文字段名) RecruitAuditDetailCnColumn </summary>
	public struct RecruitAuditDetailCnColumn
	{
		/// <summary> 考评明细编号 </summary>
		public const string RECRUITAUDITDETAILID = "考评明细编号"; 
		/// <summary> 评分项目 </summary>
		public const string ITEMNAME = "评分项目"; 
		/// <summary> 成绩 </summary>
		public const string PERFORMANCE = "成绩"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "备注"; 
		/// <summary> 考评记录编号 </summary>
		public const string RECRUITAUDITID = "考评记录编号";

		/// <summary>
		/// Index-aligned with RecruitAuditDetailEnColumn.Columns. Both arrays hold five entries.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"考评明细编号",
				"评分项目",
				"成绩",
				"备注",
				"考评记录编号"
			};
	}
}
