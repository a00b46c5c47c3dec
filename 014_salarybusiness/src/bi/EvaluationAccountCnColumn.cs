namespace salary.business.bi
{
	/// <summary>
	/// Chinese captions for evaluation accounts, paired with EvaluationAccountEnColumn.
	/// </summary>
	public struct EvaluationAccountCnColumn
	{
		/// <summary>
		///考核帐套编号
		/// </summary>
		public const string EVALUATIONACCOUNTID = "考核帐套编号";

		/// <summary>
		///帐套名称
		/// </summary>
		public const string ACCOUNTNAME = "帐套名称";

		/// <summary>
		///周期
		/// </summary>
		public const string CYCLETYPE = "周期";

		/// <summary>
		///考核对象类型
		/// </summary>
		public const string OBJECTTYPE = "考核对象类型";

		/// <summary>
		///备注
		/// </summary>
		public const string DESCRIPTION = "备注";

		/// <summary>
		/// Entry i captions EvaluationAccountEnColumn.Columns[i]; reorder both together.
		/// </summary>
		public static readonly string[] Columns = new string[]
		{
			"考核帐套编号",
			"帐套名称",
			"周期",
			"考核对象类型",
			"备注"
		};
	}
}
