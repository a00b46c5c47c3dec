namespace humanresource.business.bi
{
	/// <summary>
	/// 银行账户维护的表列信息（英文定义文件）
	/// </summary>
	public struct BankAccountEnColumn
	{
		/// <summary>
		/// 银行账户编号(Key)
		/// </summary>
		public const string BANKACCOUNTID = "bankaccountid";
		/// <summary>
		/// 员工编号(Key)
		/// </summary>
		public const string EMPLOYEEID = "employeeid";
		/// <summary>
		/// 账号(Key)
		/// </summary>
		public const string ACCOUNTNO = "accountno";
		/// <summary>
		/// 银行名称
		/// </summary>
		public const string BANKNAME = "bankname";
		/// <summary>
		/// 户名
		/// </summary>
		public const string ACCOUTNAME = "accoutname";
		/// <summary>
		/// 银行账户维护所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"bankaccountid",
			"employeeid",
			"accountno",
			"bankname",
			"accoutname",
		};
	}

	/// <summary>
	/// 银行账户维护的表列信息（中文定义文件）
	/// </summary>
	public struct BankAccountCnColumn
	{
		/// <summary>
		/// 银行账户编号
		/// </summary>
		public const string BANKACCOUNTID = "银行账户编号";
		/// <summary>
		/// 员工编号
		/// </summary>
		public const string EMPLOYEEID = "员工编号";
		/// <summary>
		/// 账号
		/// </summary>
		public const string ACCOUNTNO = "账号";
		/// <summary>
		/// 银行名称
		/// </summary>
		public const string BANKNAME = "银行名称";
		/// <summary>
		/// 户名
		/// </summary>
		public const string ACCOUTNAME = "户名";
		/// <summary>
		/// 银行账户维护所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"银行账户编号",
			"员工编号",
			"账号",
			"银行名称",
			"户名",
		};
	}
}
