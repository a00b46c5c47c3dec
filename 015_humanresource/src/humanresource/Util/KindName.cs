namespace HumanResource.Util
{
	/// <summary>
	/// 系统信息管理中类别名称
	/// </summary>
	public struct KindName
	{
		/// <summary>
		/// 职务类型
		/// </summary>
		public const string POSITION="职务类型";

		/// <summary>
		/// 职称类型
		/// </summary>
		public const string TITLE="职称类型";
		
		/// <summary>
		/// 学历类型
		/// </summary>
		public const string DEGREE="学历类型";
		
		/// <summary>
		/// 合同类型
		/// </summary>
		public const string CONTRACT="合同类型";
		
		/// <summary>
		/// 工种类型
		/// </summary>
		public const string POSITIONTYPE="工种类型";
		
		/// <summary>
		/// 政治面貌
		/// </summary>
		public const string Politics="政治面貌";
		
		/// <summary>
		/// 来源渠道
		/// </summary>
		public const string INSOURCE="来源渠道";
		
		/// <summary>
		/// 奖罚类型
		/// </summary>
		public const string REWARDTYPE="奖罚类型";
		
		/// <summary>
		/// 调动类型
		/// </summary>
		public const string TRANSFERTYPE="调动类型";
		
		/// <summary>
		/// 调动申请原由
		/// </summary>
		public const string TRANSFERAPPLYCAUSE="调动申请原由";
		
		/// <summary>
		/// 试用结束类型
		/// </summary>
		public const string ENDTRYOUTTYPE="试用结束类型";
		
		/// <summary>
		/// 离职类型
		/// </summary>
		public const string LEAVETYPE="离职类型";
		
		/// <summary>
		/// 离职原因
		/// </summary>
		public const string LEAVEREASON="离职原因";
		
		/// <summary>
		/// 复职类型
		/// </summary>
		public const string RECOVERTYPE="复职类型";
		
		/// <summary>
		/// 计算机水平
		/// </summary>
		public const string COMPUTERLEVEL="计算机水平";
		
		/// <summary>
		/// 语言
		/// </summary>
		public const string LANGUAGE="语言";
		
		/// <summary>
		/// 语言程度
		/// </summary>
		public const string LANGUAGELEVEL="语言程度";

		/// <summary>
		/// 增补原因
		/// </summary>
		public const string RECRUITREASON="增补原因";

		/// <summary>
		/// 岗位培训考核分
		/// </summary>
		public const string TRAININGMARK="岗位培训考核分";
		
		/// <summary>
		/// 岗位培训项目
		/// </summary>
		public const string TRAININGITEM="岗位培训项目";

		/// <summary>
		/// 简历面试等级
		/// </summary>
		public const string INTERVIEWLEVEL="简历面试等级";
		
		/// <summary>
		/// 面试项目
		/// </summary>
		public const string INTERVIEWITEM="面试项目";

		/// <summary>
		/// 住宿情况
		/// </summary>
		public const string DORMITORY="住宿情况";
		
		/// <summary>
		/// Sex, Nation and the other mixed-case names are category labels, like the upper-case
		/// ones.
		/// </summary>
		public const string Sex="性别";
		
		/// <summary>
		/// Refer to these mixed-case members exactly as written. Their casing differs from the
		/// rest.
		/// </summary>
		public const string Nation="民族";
		
		public const string EMPLOYEETYPE = "员工类型";

		/// <summary>
		/// 婚姻状况
		/// </summary>
		public const string MARRIAGE = "婚姻状况";

		/// <summary>
		/// 课程、课目类型
		/// </summary>
		public const string CoursesName="课程名称";
        
		/// <summary>
		/// Manipulate and ItemType also keep mixed-case names.
		/// </summary>
		public const string Manipulate="操作类型";

		public const string ItemType="项目类型";

		public const string ASSOCIATEDOCUMENT="关联文档";

		public const string PRODUCTSPEC = "产品规格";

		public const string PRODUCTMODEL = "产品型号";

		public const string CURRENTSTATE = "当前状态";

		public const string EMPLOYEECUSTOMMODULE = "自定义员工子集";

		/// <summary>
		/// NOTHING has the same text as AttTypeName.NONE, so the two compare equal.
		/// </summary>
		public const string NOTHING = "无";

		public const string RESOURCENAME ="物品名称"; 

		public const string RESOURCEUNIT = "物品单位"; 

		public const string REMINDERTYPE="提醒类型";

		/// <summary>
		/// Every value in this struct is plain text. Equal texts elsewhere, such as SexName's
		/// values, are separate constants.
		/// </summary>
		public const string RULEDOCUMENTTYPE = "政策法规文档类型";
	}
}
