namespace salary.business.bi
{
	/// <summary>
	/// Chinese captions for evaluation details, paired with EvaluationDetailEnColumn.
	/// </summary>
	public struct EvaluationDetailCnColumn
	{
		/// <summary>
		///考核明细编号
		/// </summary>
		public const string EVALUATIONDETAILID = "考核明细编号";

		/// <summary>
		///考核编号
		/// </summary>
		public const string EVALUATIONID = "考核编号";

		/// <summary>
		///考核日期
		/// </summary>
		public const string EVALUATIONDATE = "考核日期";

		/// <summary>
		///对象编号
		/// </summary>
		public const string OBJECTID = "对象编号";

		/// <summary>
		///项目名称
		/// </summary>
		public const string ITEMNAME = "项目名称";

		/// <summary>
		///考核值
		/// </summary>
		public const string PELEVELVALUE = "考核值";

		/// <summary>
		///备注
		/// </summary>
		public const string DESCRIPTION = "备注";

		/// <summary>
		/// Same length and order as EvaluationDetailEnColumn.Columns; shifting one entry mislabels
		/// every later column.
		/// </summary>
		public static readonly string[] Columns = new string[]
		{
			"考核明细编号",
			"考核编号",
			"考核日期",
			"对象编号",
			"项目名称",
			"考核值",
			"备注"
		};
	}
}
