namespace HumanResource.Util
{
	/// <summary>
	/// 审批流程类型名称
	/// </summary>
	public class FlowNames
	{ 
		/// <summary>
		/// 招人申请流程
		/// </summary>
		public const string RECRUITAPPYFLOW = "招人申请流程";
		
		/// <summary>
		/// 试用申请流程
		/// </summary>
		public const string TRYOUTAPPLYFLOW = "试用申请流程";
		
		/// <summary>
		/// 异动申请流程
		/// </summary>
		public const string TRANSFERAPPLYFLOW = "异动申请流程";
		
		/// <summary>
		/// 结束试用申请流程
		/// </summary>
		public const string ENDTRYOUTAPPLYFLOW = "结束试用申请流程";
		
		/// <summary>
		/// 离职申请流程
		/// </summary>
		public const string LEAVEAPPLYFLOW = "离职申请流程";
		
		/// <summary>
		/// 复职申请流程
		/// </summary>
		public const string RECOVERAPPLYFLOW = "复职申请流程";
		
		/// <summary>
		/// 工资审核流程
		/// </summary>
		public const string SALARYAUDITFLOW = "工资审核流程";

		/// <summary>
		/// 应聘人员考评审核流程
		/// </summary>
		public const string RECRUITAUDITFLOW = "应聘人员考评审核流程";

		/// <summary>
		/// 年度部门用人计划
		/// </summary>
		public const string RECRUITPLANFLOW = "年度部门用人计划审核流程";

        /// <summary>
        /// 请假申请
        /// </summary>
        public const string ATTLEAVEAPPLYFLOW = "请假申请流程";

        /// <summary>
        /// 加班申请
        /// </summary>
        public const string ATTOVERTIMEAPPLYFLOW = "加班申请流程";
	}
}
