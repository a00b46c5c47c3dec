namespace hr.business.bi
{
	/// <summary> 招聘考评 resid:RecruitAudit </summary>
	public interface RecruitAuditBI : DefaultRecruitAuditBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
	/// <summary> 招聘考评(英文字段名) RecruitAuditEnColumn </summary>
	public struct RecruitAuditEnColumn
	{
		/// <summary> 考评记录编号 </summary>
		public const string RECRUITAUDITID = "recruitauditid"; 
		/// <summary> 简历编号 </summary>
		public const string RECRUITID = "recruitid"; 
		/// <summary> 部门编号 </summary>
		public const string DEPTID = "deptid"; 
		/// <summary> 职务名称 </summary>
		public const string POSITIONNAME = "positionname"; 
		/// <summary> 面试评语（分） </summary>
		public const string INTERVIEW = "interview"; 
		/// <summary> 笔试评语（分） </summary>
		public const string TESTING = "testing"; 
		/// <summary> 主考人意见 </summary>
		public const string EVALUATION = "evaluation"; 
		/// <summary> 试用期 </summary>
		public const string TRYOUTLENGTH = "tryoutlength"; 
		/// <summary> 试用期薪资 </summary>
		public const string TRYOUTSALARY = "tryoutsalary"; 
		/// <summary> 正式薪资 </summary>
		public const string SALARY = "salary"; 
		/// <summary> 预计报到日期 </summary>
		public const string STARTDATE = "startdate"; 
		/// <summary> 住宿 </summary>
		public const string DORMITORY = "dormitory"; 
		/// <summary> 其它 </summary>
		public const string OTHERS = "others"; 
		/// <summary> 当前状态 </summary>
		public const string STATUS = "status"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "description"; 
		/// <summary> 面试人签名 </summary>
		public const string INTERVIEWMAN = "interviewman"; 
		/// <summary> 笔试人签名 </summary>
		public const string TESTMAN = "testman"; 
		/// <summary> 主考人签名 </summary>
		public const string MAINMAN = "mainman";

		/// <summary>
		/// Eighteen field names aligned with RecruitAuditCnColumn.Columns. The three signature
		/// fields, "interviewman", "testman" and "mainman", come last, after "description".
		/// </summary>
		public static readonly string[] Columns = 
			{
				"recruitauditid",
				"recruitid",
				"deptid",
				"positionname",
				"interview",
				"testing",
				"evaluation",
				"tryoutlength",
				"tryoutsalary",
				"salary",
				"startdate",
				"dormitory",
				"others",
				"status",
				"description",
				"interviewman",
				"testman",
				"mainman"
			};
	}
	/// <summary> 招聘考评(中文字段名) RecruitAuditCnColumn </summary>
	public struct RecruitAuditCnColumn
	{
		/// <summary> 考评记录编号 </summary>
		public const string RECRUITAUDITID = "考评记录编号"; 
		/// <summary> 简历编号 </summary>
		public const string RECRUITID = "简历编号"; 
		/// <summary> 部门编号 </summary>
		public const string DEPTID = "部门编号"; 
		/// <summary> 职务名称 </summary>
		public const string POSITIONNAME = "职务名称"; 
		/// <summary> 面试评语（分） </summary>
		public const string INTERVIEW = "面试评语（分）"; 
		/// <summary> 笔试评语（分） </summary>
		public const string TESTING = "笔试评语（分）"; 
		/// <summary> 主考人意见 </summary>
		public const string EVALUATION = "主考人意见"; 
		/// <summary> 试用期 </summary>
		public const string TRYOUTLENGTH = "试用期"; 
		/// <summary> 试用期薪资 </summary>
		public const string TRYOUTSALARY = "试用期薪资"; 
		/// <summary> 正式薪资 </summary>
		public const string SALARY = "正式薪资"; 
		/// <summary> 预计报到日期 </summary>
		public const string STARTDATE = "预计报到日期"; 
		/// <summary> 住宿 </summary>
		public const string DORMITORY = "住宿"; 
		/// <summary> 其它 </summary>
		public const string OTHERS = "其它"; 
		/// <summary> 当前状态 </summary>
		public const string STATUS = "当前状态"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "备注"; 
		/// <summary> 面试人签名 </summary>
		public const string INTERVIEWMAN = "面试人签名"; 
		/// <summary> 笔试人签名 </summary>
		public const string TESTMAN = "笔试人签名"; 
		/// <summary> 主考人签名 </summary>
		public const string MAINMAN = "主考人签名";

		/// <summary>
		/// Parallels RecruitAuditEnColumn.Columns. The labels at indexes 4 and 5 use full-width
		/// parentheses, which must match exactly wherever the label text is compared.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"考评记录编号",
				"简历编号",
				"部门编号",
				"职务名称",
				"面试评语（分）",
				"笔试评语（分）",
				"主考人意见",
				"试用期",
				"试用期薪资",
				"正式薪资",
				"预计报到日期",
				"住宿",
				"其它",
				"当前状态",
				"备注",
				"面试人签名",
				"笔试人签名",
				"主考人签名"
			};
	}
}
