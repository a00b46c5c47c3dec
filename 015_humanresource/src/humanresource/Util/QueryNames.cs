namespace HumanResource.Util
{
	/// <summary>
	/// 审批流程查询名称
	/// </summary>
	public class QueryNames
	{ 

		/// <summary>
		/// 招人申请查询
		/// </summary>
		public const string RECRUITAPPLY = "招人申请查询" ;
		
		/// <summary>
		/// 试用申请查询
		/// </summary>
		public const string TRYOUTAPPLY = "试用申请查询" ;

		/// <summary>
		/// 异动申请查询
		/// </summary>
		public const string TRANSFERAPPLY = "异动申请查询" ;
		
		/// <summary>
		/// 结束试用申请查询
		/// </summary>
		public const string ENDTRYOUTAPPLY = "结束试用申请查询" ;
		
		/// <summary>
		/// 离职申请查询
		/// </summary>
		public const string LEAVEAPPLY = "离职申请查询" ;
		
		/// <summary>
		/// 复职申请流程查询
		/// </summary>
		public const string RECOVERAPPLY = "复职申请流程查询" ;

	}
}
