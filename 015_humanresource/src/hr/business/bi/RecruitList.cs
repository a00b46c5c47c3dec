namespace hr.business.bi
{
	/// <summary> 招聘需求 resid:RecruitList </summary>
	public partial interface RecruitListBI
	{
	}
	/// <summary> 招聘需求(英文字段名) RecruitListEnColumn </summary>
	public struct RecruitListEnColumn
	{
		/// <summary> 招聘编号 </summary>
		public const string RECRUITLISTID = "recruitlistid"; 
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
		/// <summary> 语言 </summary>
		public const string LANGUAGE = "language"; 
		/// <summary> 语言程度 </summary>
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
		/// <summary> 招聘有效期限 </summary>
		public const string VALIDDATE = "validdate"; 
		/// <summary> 网络编号 </summary>
		public const string NETJOBNO = "netjobno";

		/// <summary>
		/// Twenty-one field names aligned with RecruitListCnColumn.Columns. The list has no
		/// "status" or "description", unlike RecruitApply, but adds "netjobno" at the end, index
		/// 20.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"recruitlistid",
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
				"validdate",
				"netjobno"
			};
	}
	/// <summary> 招聘需求(中文字段名) RecruitListCnColumn </summary>
	public struct RecruitListCnColumn
	{
		/// <summary> 招聘编号 </summary>
		public const string RECRUITLISTID = "招聘编号"; 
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
		/// <summary> 语言 </summary>
		public const string LANGUAGE = "语言"; 
		/// <summary> 语言程度 </summary>
		public const string LANGUAGELEVEL = "语言程度"; 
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
		/// <summary> 招聘有效期限 </summary>
		public const string VALIDDATE = "招聘有效期限"; 
		/// <summary> 网络编号 </summary>
		public const string NETJOBNO = "网络编号";

		/// <summary>
		/// Parallels RecruitListEnColumn.Columns by index. The labels here differ from
		/// RecruitApply's for the same field names, for example VALIDDATE is 招聘有效期限.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"招聘编号",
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
				"语言",
				"语言程度",
				"计算机程度",
				"一般经验",
				"相关经验",
				"性格",
				"技能",
				"特殊要求",
				"招聘有效期限",
				"网络编号"
			};
	}
}
