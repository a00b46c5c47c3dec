namespace salary.business.bi
{
	/// <summary>
	/// Lowercase column names for evaluation accounts.
	/// </summary>
	public struct EvaluationAccountEnColumn
	{
		/// <summary>
		///考核帐套编号
		/// </summary>
		public const string EVALUATIONACCOUNTID = "evaluationaccountid";

		/// <summary>
		///帐套名称
		/// </summary>
		public const string ACCOUNTNAME = "accountname";

		/// <summary>
		///周期
		/// </summary>
		public const string CYCLETYPE = "cycletype";

		/// <summary>
		///考核对象类型
		/// </summary>
		public const string OBJECTTYPE = "objecttype";

		/// <summary>
		///备注
		/// </summary>
		public const string DESCRIPTION = "description";

		/// <summary>
		/// Order matches the constants above and EvaluationAccountCnColumn.Columns; a change here
		/// needs the same change there.
		/// </summary>
		public static readonly string[] Columns = new string[]
		{
			"evaluationaccountid",
			"accountname",
			"cycletype",
			"objecttype",
			"description"
		};
	}
}
