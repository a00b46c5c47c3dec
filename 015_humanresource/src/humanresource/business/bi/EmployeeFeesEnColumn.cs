namespace humanresource.business.bi
{
	/// <summary>
	/// 提供EmployeeFees表的字段名模板类
	/// </summary>
	public struct EmployeeFeesEnColumn
	{

    /// <summary>
    /// 员工费用编号
    /// </summary>
		public const string EMPLOYEEFEESID="employeefeesid";

    /// <summary>
    /// 月份
    /// </summary>
		public const string EMPLOYEEFEESMONTH="employeefeesmonth";

    /// <summary>
    /// 员工编号
    /// </summary>
		public const string EMPLOYEEID="employeeid";

    /// <summary>
    /// 水费
    /// </summary>
		public const string WATERFEES="waterfees";

    /// <summary>
    /// 电费
    /// </summary>
		public const string ELECFEES="elecfees";

    /// <summary>
    /// 物业费
    /// </summary>
		public const string MANAGEFEES="managefees";

    /// <summary>
    /// 备注
    /// </summary>
		public const string DESCRIPTION="description";

		/// <summary>
		/// 所有字段名数组
		/// </summary>
		public static readonly string[] Columns={
		EMPLOYEEFEESID,
		EMPLOYEEFEESMONTH,
		EMPLOYEEID,
		WATERFEES,
		ELECFEES,
		MANAGEFEES,
		DESCRIPTION
		};	
	}

	/// <summary>
	/// 提供EmployeeFees表的字段中文名模板类
	/// </summary>
	public struct EmployeeFeesCnColumn
	{

    /// <summary>
    /// 员工费用编号
    /// </summary>
		public const string EMPLOYEEFEESID="员工费用编号";

    /// <summary>
    /// 月份
    /// </summary>
		public const string EMPLOYEEFEESMONTH="月份";

    /// <summary>
    /// 员工编号
    /// </summary>
		public const string EMPLOYEEID="员工编号";

    /// <summary>
    /// 水费
    /// </summary>
		public const string WATERFEES="水费";

    /// <summary>
    /// 电费
    /// </summary>
		public const string ELECFEES="电费";

    /// <summary>
    /// 物业费
    /// </summary>
		public const string MANAGEFEES="物业费";

    /// <summary>
    /// 备注
    /// </summary>
		public const string DESCRIPTION="备注";

		/// <summary>
		/// 所有字段中文名数组
		/// </summary>
		public static readonly string[] Columns={
		EMPLOYEEFEESID,
		EMPLOYEEFEESMONTH,
		EMPLOYEEID,
		WATERFEES,
		ELECFEES,
		MANAGEFEES,
		DESCRIPTION
		};	
	}
}
