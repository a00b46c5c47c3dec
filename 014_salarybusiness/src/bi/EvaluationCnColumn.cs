namespace salary.business.bi
{
	/// <summary>
	/// Chinese captions for evaluations, paired with EvaluationEnColumn.
	/// </summary>
	public struct EvaluationCnColumn
	{
		/// <summary>
		///考核编号
		/// </summary>
		public const string EVALUATIONID = "考核编号";

		/// <summary>
		///考核帐套编号
		/// </summary>
		public const string EVALUATIONACCOUNTID = "考核帐套编号";

		/// <summary>
		///周期名称
		/// </summary>
		public const string CYCLE = "周期名称";

		/// <summary>
		///开始日期
		/// </summary>
		public const string STARTDATE = "开始日期";

		/// <summary>
		///结束日期
		/// </summary>
		public const string ENDDATE = "结束日期";

		/// <summary>
		///备注
		/// </summary>
		public const string DESCRIPTION = "备注";

		/// <summary>
		/// Entry i captions EvaluationEnColumn.Columns[i], so length and order must stay equal.
		/// </summary>
		public static readonly string[] Columns = new string[]
		{
			"考核编号",
			"考核帐套编号",
			"周期名称",
			"开始日期",
			"结束日期",
			"备注"
		};
	}
}
