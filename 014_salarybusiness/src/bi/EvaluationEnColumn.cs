namespace salary.business.bi
{
	/// <summary>
	/// Lowercase column names for evaluations.
	/// </summary>
	public struct EvaluationEnColumn
	{
		/// <summary>
		///考核编号
		/// </summary>
		public const string EVALUATIONID = "evaluationid";

		/// <summary>
		///考核帐套编号
		/// </summary>
		public const string EVALUATIONACCOUNTID = "evaluationaccountid";

		/// <summary>
		///周期名称
		/// </summary>
		public const string CYCLE = "cycle";

		/// <summary>
		///开始日期
		/// </summary>
		public const string STARTDATE = "startdate";

		/// <summary>
		///结束日期
		/// </summary>
		public const string ENDDATE = "enddate";

		/// <summary>
		///备注
		/// </summary>
		public const string DESCRIPTION = "description";

		/// <summary>
		/// Order matches the constants above and EvaluationCnColumn.Columns; edit both arrays
		/// together.
		/// </summary>
		public static readonly string[] Columns = new string[]
		{
			"evaluationid",
			"evaluationaccountid",
			"cycle",
			"startdate",
			"enddate",
			"description"
		};
	}
}
