namespace att.util
{
	/// <summary>
	/// AttIDConfigType 考勤用到的各种ID设置类型
	/// </summary>
	public class AttIDConfigType
	{
		/// <summary>
		/// 用员工表中的EmployeeID作为AttUserInfo表的enrollno,
		/// 即机器中用户的登记号
		/// </summary>
		public const string	EMPLOYEEID = "员工编号";

        /// <summary>
        /// 用员工表中的no作为	AttUserInfo表的enrollno,
        /// 即机器中用户的登记号
        /// </summary>
		public const string	EMPLOYEENO = "员工工号";

        /// <summary>
        /// 不采用任何ID，降低性能，不推荐使用
        /// </summary>
		public const string	EMPTY = "空";

		/// <summary>
		/// The EMPTY value is listed last; the order of this array is the order shown in the option
		/// list.
		/// </summary>
		public static readonly string[] AllTypes = new string[]{EMPLOYEEID,EMPLOYEENO,EMPTY};
	}
}
