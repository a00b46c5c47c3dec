namespace salary.business.bi
{
	/// <summary>
	/// Chinese captions for functions, paired with FunctionEnColumn.
	/// </summary>
	public struct FunctionCnColumn
	{
		/// <summary>
		///函数编号
		/// </summary>
		public const string FUNCTIONID = "函数编号";

		/// <summary>
		///函数名称
		/// </summary>
		public const string FUNCTIONNAME = "函数名称";

		/// <summary>
		///函数类型
		/// </summary>
		public const string FUNCTIONTYPE = "函数类型";

		/// <summary>
		///函数公式
		/// </summary>
		public const string FUNCTIONFORMULA = "函数公式";

		/// <summary>
		///备注
		/// </summary>
		public const string DESCRIPTION = "备注";

		/// <summary>
		/// Entry i captions FunctionEnColumn.Columns[i]; keep both arrays the same length.
		/// </summary>
		public static readonly string[] Columns = new string[]
		{
			"函数编号",
			"函数名称",
			"函数类型",
			"函数公式",
			"备注"
		};
	}
}
