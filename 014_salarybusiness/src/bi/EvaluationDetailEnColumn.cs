namespace salary.business.bi
{
	/// <summary>
	/// Lowercase column names for evaluation details.
	/// </summary>
	public struct EvaluationDetailEnColumn
	{
		/// <summary>
		///考核明细编号
		/// </summary>
		public const string EVALUATIONDETAILID = "evaluationdetailid";

		/// <summary>
		///考核编号
		/// </summary>
		public const string EVALUATIONID = "evaluationid";

		/// <summary>
		///考核日期
		/// </summary>
		public const string EVALUATIONDATE = "evaluationdate";

		/// <summary>
		///对象代码
		/// </summary>
		public const string OBJECTID = "objectid";

		/// <summary>
		///项目名称
		/// </summary>
		public const string ITEMNAME = "itemname";

		/// <summary>
		///考核值
		/// </summary>
		public const string PELEVELVALUE = "pelevelvalue";

		/// <summary>
		///备注
		/// </summary>
		public const string DESCRIPTION = "description";

		/// <summary>
		/// Order matches the constants above and EvaluationDetailCnColumn.Columns; keep all three
		/// in step when adding a column.
		/// </summary>
		public static readonly string[] Columns = new string[]
		{
			"evaluationdetailid",
			"evaluationid",
			"evaluationdate",
			"objectid",
			"itemname",
			"pelevelvalue",
			"description"
		};
	}
}
