namespace salary.business.bi
{
	/// <summary>
	/// Despite the Cn suffix, each constant holds the same lowercase column name as
	/// ERCompanyEnColumn, not Chinese text.
	/// </summary>
	public struct ERCompanyCnColumn
	{
		/// <summary>
		///公司ID
		/// </summary>
		public const string COMPANY_ID = "company_id";

		/// <summary>
		///中文公司名称
		/// </summary>
		public const string COMPANY_CH_NAME = "company_ch_name";

		/// <summary>
		///英文公司名称
		/// </summary>
		public const string COMPANY_EN_NAME = "company_en_name";

		/// <summary>
		///公司地址
		/// </summary>
		public const string COMPANY_ADDRESS = "company_address";

		/// <summary>
		///公司电话
		/// </summary>
		public const string PHONE_CODE = "phone_code";

		/// <summary>
		///公司传真
		/// </summary>
		public const string FAX_CODE = "fax_code";

		/// <summary>
		///法人代表
		/// </summary>
		public const string PRINCIPAL = "principal";

		/// <summary>
		///密钥
		/// </summary>
		public const string MACHINE_CODE = "machine_code";

		/// <summary>
		///输入号码
		/// </summary>
		public const string SERIAL_NO = "serial_no";

		/// <summary>
		/// Repeats the constants above in declaration order; add or remove a column in both places.
		/// </summary>
		public static readonly string[] Columns = new string[]
		{
			"company_id",
			"company_ch_name",
			"company_en_name",
			"company_address",
			"phone_code",
			"fax_code",
			"principal",
			"machine_code",
			"serial_no"
		};
	}
}
