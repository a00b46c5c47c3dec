namespace HumanResource.Util
{
	/// <summary>
	/// 审批流程中涉及的活动名称
	/// </summary>
	public class ActivityNames
	{ 
		/// <summary>
		/// 删除流程
		/// </summary>
		public const string DELETE = "删除" ;
		/// <summary>
		/// 申请活动
		/// </summary>
		public const string APPLY = "申请" ;
		/// <summary>
		/// 审核活动
		/// </summary>
		public const string AUDIT = "审核" ;
		/// <summary>
		/// 执行活动
		/// </summary>
		public const string EXECUTE = "执行" ;
        /// <summary>
        /// Instances hold no state. DELETE has the same text as DeptChangeType.DELETE.
        /// </summary>
        public ActivityNames()
		{
			
		}
	}
}
