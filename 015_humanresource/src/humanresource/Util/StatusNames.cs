namespace HumanResource.Util
{
	/// <summary>
	/// 审批流程状态名称
	/// </summary>
	public class StatusNames
	{
		/// <summary>
		/// 初始状态
		/// </summary>
		public const string INITIAL = "初始状态";
		
		/// <summary>
		/// 流程结束
		/// </summary>
		public const string EXECUTED = "流程结束";
        /// <summary>
        /// Instances hold no state. Use the constants directly.
        /// </summary>
        public StatusNames()
		{
			
		}
	}
}
