namespace salary.business.bi
{
	/// <summary>
	/// Lowercase column names for insurance records.
	/// </summary>
	public struct InsuranceEnColumn
	{
		/// <summary>
		///保险编号
		/// </summary>
		public const string INSURANCEID = "insuranceid";

		/// <summary>
		///保险名称
		/// </summary>
		public const string INSURANCENAME = "insurancename";

		/// <summary>
		///缴纳周期
		/// </summary>
		public const string PERIODS = "periods";

		/// <summary>
		///默认基数
		/// </summary>
		public const string DEFAULTAMOUNT = "defaultamount";

		/// <summary>
		///个人缴纳比例
		/// </summary>
		public const string PERSONALRATE = "personalrate";

		/// <summary>
		///个人缴纳金额
		/// </summary>
		public const string PERSONALAMOUNT = "personalamount";

		/// <summary>
		///单位缴纳比例
		/// </summary>
		public const string COMPANYRATE = "companyrate";

		/// <summary>
		///单位缴纳金额
		/// </summary>
		public const string COMPANYAMOUNT = "companyamount";

		/// <summary>
		///备注
		/// </summary>
		public const string DESCRIPTION = "description";

		/// <summary>
		/// Nine entries in the same order as the constants above; code that reads records or sets
		/// captions by position depends on that order.
		/// </summary>
		public static readonly string[] Columns = new string[]
		{
			"insuranceid",
			"insurancename",
			"periods",
			"defaultamount",
			"personalrate",
			"personalamount",
			"companyrate",
			"companyamount",
			"description"
		};
	}
}
