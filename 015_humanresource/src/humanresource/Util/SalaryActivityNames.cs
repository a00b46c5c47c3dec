namespace HumanResource.Util
{
	/// <summary>
	/// 工资审核流程的活动
	/// </summary>
	public class SalaryActivityNames
	{
		/// <summary>
		/// 部门主任审核活动
		/// </summary>
		public const string DIRECTORAUDIT = "主任审核";
		
		/// <summary>
		/// 会计审核活动
		/// </summary>
		public const string ACCOUNTERAUDIT = "会计审核";
		
		/// <summary>
		/// 出纳审核活动
		/// </summary>
		public const string RECEPTORAUDIT = "出纳审核";
		
		/// <summary>
		/// 总经理审核活动
		/// </summary>
		public const string MANAGERAUDIT = "总经理审核";
        /// <summary>
        /// Constants only. Nothing here sets the order in which these audits run.
        /// </summary>
        public SalaryActivityNames()
		{
			
		}
	}
}
