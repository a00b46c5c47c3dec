namespace hr.business.bi
{
	/// <summary> 招人申请 resid:RecruitApply </summary>
	public interface RecruitApplyBI : DefaultRecruitApplyBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
	/// <summary> 招人申请(英文字段名) RecruitApplyEnColumn </summary>
	public struct RecruitApplyEnColumn
	{
		/// <summary> 招人申请编号 </summary>
		public const string RECRUITAPPLYID = "recruitapplyid"; 
		/// <summary> 部门岗位编号 </summary>
		public const string DEPTPOSITIONID = "deptpositionid"; 
		/// <summary> 增补名额 </summary>
		public const string RECRUITCOUNT = "recruitcount"; 
		/// <summary> 增补理由 </summary>
		public const string RECRUITREASON = "recruitreason"; 
		/// <summary> 希望到岗日期 </summary>
		public const string STARTDATE = "startdate"; 
		/// <summary> 性别 </summary>
		public const string SEX = "sex"; 
		/// <summary> 婚姻 </summary>
		public const string MARRIAGE = "marriage"; 
		/// <summary> 年龄从 </summary>
		public const string AGEFROM = "agefrom"; 
		/// <summary> 年龄到 </summary>
		public const string AGETO = "ageto"; 
		/// <summary> 学历 </summary>
		public const string DEGREE = "degree"; 
		/// <summary> 专业 </summary>
		public const string MAJOR = "major"; 
		/// <summary> 外文 </summary>
		public const string LANGUAGE = "language"; 
		/// <summary> 外文程度 </summary>
		public const string LANGUAGELEVEL = "languagelevel"; 
		/// <summary> 计算机程度 </summary>
		public const string COMPUTERLEVEL = "computerlevel"; 
		/// <summary> 一般经验 </summary>
		public const string EXPERIENCE = "experience"; 
		/// <summary> 相关经验 </summary>
		public const string RELATEDEXPERIENCE = "relatedexperience"; 
		/// <summary> 性格 </summary>
		public const string CHARACTER = "character"; 
		/// <summary> 技能 </summary>
		public const string TECHNICAL = "technical"; 
		/// <summary> 特殊要求 </summary>
		public const string OTHERS = "others"; 
		/// <summary> 当前状态 </summary>
		public const string STATUS = "status"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "description"; 
		/// <summary> 有效期限 </summary>
		public const string VALIDDATE = "validdate";

		/// <summary>
		/// Twenty-two field names aligned with RecruitApplyCnColumn.Columns. "agefrom" and "ageto"
		/// sit at indexes 7 and 8. "validdate" comes last, after "description", so any insert must
		/// keep that tail order in both arrays.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"recruitapplyid",
				"deptpositionid",
				"recruitcount",
				"recruitreason",
				"startdate",
				"sex",
				"marriage",
				"agefrom",
				"ageto",
				"degree",
				"major",
				"language",
				"languagelevel",
				"computerlevel",
				"experience",
				"relatedexperience",
				"character",
				"technical",
				"others",
				"status",
				"description",
				"validdate"
			};
	}
	/// <summary> 招人申请(中文字段名) RecruitApplyCnColumn </summary>
	public struct RecruitApplyCnColumn
	{
		/// <summary> 招人申请编号 </summary>
		public const string RECRUITAPPLYID = "招人申请编号"; 
		/// <summary> 部门岗位编号 </summary>
		public const string DEPTPOSITIONID = "部门岗位编号"; 
		/// <summary> 增补名额 </summary>
		public const string RECRUITCOUNT = "增补名额"; 
		/// <summary> 增补理由 </summary>
		public const string RECRUITREASON = "增补理由"; 
		/// <summary> 希望到岗日期 </summary>
		public const string STARTDATE = "希望到岗日期"; 
		/// <summary> 性别 </summary>
		public const string SEX = "性别"; 
		/// <summary> 婚姻 </summary>
		public const string MARRIAGE = "婚姻"; 
		/// <summary> 年龄从 </summary>
		public const string AGEFROM = "年龄从"; 
		/// <summary> 年龄到 </summary>
		public const string AGETO = "年龄到"; 
		/// <summary> 学历 </summary>
		public const string DEGREE = "学历"; 
		/// <summary> 专业 </summary>
		public const string MAJOR = "专业"; 
		/// <summary> 外文 </summary>
		public const string LANGUAGE = "外文"; 
		/// <summary> 外文程度 </summary>
		public const string LANGUAGELEVEL = "外文程度"; 
		/// <summary> 计算机程度 </summary>
		public const string COMPUTERLEVEL = "计算机程度"; 
		/// <summary> 一般经验 </summary>
		public const string EXPERIENCE = "一般经验"; 
		/// <summary> 相关经验 </summary>
		public const string RELATEDEXPERIENCE = "相关经验"; 
		/// <summary> 性格 </summary>
		public const string CHARACTER = "性格"; 
		/// <summary> 技能 </summary>
		public const string TECHNICAL = "技能"; 
		/// <summary> 特殊要求 </summary>
		public const string OTHERS = "特殊要求"; 
		/// <summary> 当前状态 </summary>
		public const string STATUS = "当前状态"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "备注"; 
		/// <summary> 有效期限 </summary>
		public const string VALIDDATE = "有效期限";

		/// <summary>
		/// Index-aligned with RecruitApplyEnColumn.Columns, twenty-two entries each. LANGUAGE is
		/// labelled 外文 here, while RecruitListCnColumn uses 语言 for the same field name.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"招人申请编号",
				"部门岗位编号",
				"增补名额",
				"增补理由",
				"希望到岗日期",
				"性别",
				"婚姻",
				"年龄从",
				"年龄到",
				"学历",
				"专业",
				"外文",
				"外文程度",
				"计算机程度",
				"一般经验",
				"相关经验",
				"性格",
				"技能",
				"特殊要求",
				"当前状态",
				"备注",
				"有效期限"
			};
	}
}
