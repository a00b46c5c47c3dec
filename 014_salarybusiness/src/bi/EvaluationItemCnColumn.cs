namespace salary.business.bi
{
	/// <summary>
	/// Chinese captions for evaluation items, paired with EvaluationItemEnColumn.
	/// </summary>
	public struct EvaluationItemCnColumn
	{
		/// <summary>
		///考核项目编号
		/// </summary>
		public const string EVALUATIONITEMID = "考核项目编号";

		/// <summary>
		///考核帐套编号
		/// </summary>
		public const string EVALUATIONACCOUNTID = "考核帐套编号";

		/// <summary>
		///考核项目名称
		/// </summary>
		public const string ITEMNAME = "考核项目名称";

		/// <summary>
		///父项目名称
		/// </summary>
		public const string PARENTITEMNAME = "父项目名称";

		/// <summary>
		///考核项目类型
		/// </summary>
		public const string ITEMTYPE = "考核项目类型";

		/// <summary>
		///显示公式
		/// </summary>
		public const string DISPLAYFORMULAR = "显示公式";

		/// <summary>
		///数据库公式
		/// </summary>
		public const string DBFORMULAR = "数据库公式";

		/// <summary>
		///权重
		/// </summary>
		public const string WEIGHT = "权重";

		/// <summary>
		///备注
		/// </summary>
		public const string DESCRIPTION = "备注";

		/// <summary>
		///序号
		/// </summary>
		public const string ORDERID = "序号";

		/// <summary>
		/// Ten entries in the same order as EvaluationItemEnColumn.Columns; entry i captions entry
		/// i there, so insert new columns at the same position in both.
		/// </summary>
		public static readonly string[] Columns = new string[]
		{
			"考核项目编号",
			"考核帐套编号",
			"考核项目名称",
			"父项目名称",
			"考核项目类型",
			"显示公式",
			"数据库公式",
			"权重",
			"备注",
			"序号"
		};
	}
}
