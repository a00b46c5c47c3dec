namespace salary.business.bi
{
	/// <summary>
	/// Lowercase column names for evaluation items.
	/// </summary>
	public struct EvaluationItemEnColumn
	{
		/// <summary>
		///考核项目编号
		/// </summary>
		public const string EVALUATIONITEMID = "evaluationitemid";

		/// <summary>
		///考核帐套编号
		/// </summary>
		public const string EVALUATIONACCOUNTID = "evaluationaccountid";

		/// <summary>
		///考核项目名称
		/// </summary>
		public const string ITEMNAME = "itemname";

		/// <summary>
		///上级项目名称
		/// </summary>
		public const string PARENTITEMNAME = "parentitemname";

		/// <summary>
		///考核项目类型
		/// </summary>
		public const string ITEMTYPE = "itemtype";

		/// <summary>
		///显示公式
		/// </summary>
		public const string DISPLAYFORMULAR = "displayformular";

		/// <summary>
		///数据库公式
		/// </summary>
		public const string DBFORMULAR = "dbformular";

		/// <summary>
		///权重
		/// </summary>
		public const string WEIGHT = "weight";

		/// <summary>
		///备注
		/// </summary>
		public const string DESCRIPTION = "description";

		/// <summary>
		///序号
		/// </summary>
		public const string ORDERID = "orderid";

		/// <summary>
		/// Ten entries matching the constants above and EvaluationItemCnColumn.Columns by position;
		/// a mismatch in length or order mislabels every following column.
		/// </summary>
		public static readonly string[] Columns = new string[]
		{
			"evaluationitemid",
			"evaluationaccountid",
			"itemname",
			"parentitemname",
			"itemtype",
			"displayformular",
			"dbformular",
			"weight",
			"description",
			"orderid"
		};
	}
}
