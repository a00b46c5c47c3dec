namespace salary.business.bi
{
	/// <summary>
	/// Lowercase column names for employee accounts.
	/// </summary>
	public struct EmployeeAccountEnColumn
	{
		/// <summary>
		///员工帐套编号
		/// </summary>
		public const string EMPLOYEEACCOUNTID = "employeeaccountid";

		/// <summary>
		///员工代码
		/// </summary>
		public const string EMPLOYEEID = "employeeid";

		/// <summary>
		///帐套代码
		/// </summary>
		public const string ACCOUNTID = "accountid";

		/// <summary>
		/// Order matches EmployeeAccountCnColumn.Columns; keep both arrays aligned when editing.
		/// </summary>
		public static readonly string[] Columns = new string[]
		{
			"employeeaccountid",
			"employeeid",
			"accountid"
		};
	}
}
