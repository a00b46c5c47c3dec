namespace salary.business.bi
{
	/// <summary>
	/// Chinese captions for the employee account columns, one per EmployeeAccountEnColumn entry.
	/// </summary>
	public struct EmployeeAccountCnColumn
	{
		/// <summary>
		///员工帐套编号
		/// </summary>
		public const string EMPLOYEEACCOUNTID = "员工帐套编号";

		/// <summary>
		///员工编号
		/// </summary>
		public const string EMPLOYEEID = "员工编号";

		/// <summary>
		///帐套编号
		/// </summary>
		public const string ACCOUNTID = "帐套编号";

		/// <summary>
		/// Same order as EmployeeAccountEnColumn.Columns, so entry i labels entry i there.
		/// </summary>
		public static readonly string[] Columns = new string[]
		{
			"员工帐套编号",
			"员工编号",
			"帐套编号"
		};
	}
}
