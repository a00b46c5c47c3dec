namespace salary.business.bi
{
	/// <summary>
	/// Lowercase column names for functions.
	/// </summary>
	public struct FunctionEnColumn
	{
		/// <summary>
		///函数编号
		/// </summary>
		public const string FUNCTIONID = "functionid";

		/// <summary>
		///函数名称
		/// </summary>
		public const string FUNCTIONNAME = "functionname";

		/// <summary>
		///函数类型
		/// </summary>
		public const string FUNCTIONTYPE = "functiontype";

		/// <summary>
		///函数公式
		/// </summary>
		public const string FUNCTIONFORMULA = "functionformula";

		/// <summary>
		///备注
		/// </summary>
		public const string DESCRIPTION = "description";

		/// <summary>
		/// Order matches the constants above and FunctionCnColumn.Columns; change both arrays
		/// together.
		/// </summary>
		public static readonly string[] Columns = new string[]
		{
			"functionid",
			"functionname",
			"functiontype",
			"functionformula",
			"description"
		};
	}
}
