/*
 * Names the three columns of a link row between an assessment rule and an employee, as lowercase
 * keys and as Chinese captions in matching order.
 */
using System.ComponentModel.Design;

namespace salary.business.bi
{
	public struct PERule_EmployeeEnColumn
	{
		public const string PERULE_EMPLOYEEID = "perule_employeeid";
		public const string PERULEID = "peruleid";
		public const string EMPLOYEEID = "employeeid";
		public static readonly string[] Columns = new string[] {
                 PERULE_EMPLOYEEID,
                 PERULEID,
                 EMPLOYEEID
				 };
	}
	
	public struct PERule_EmployeeCnColumn
	{
		/// <summary>
		/// The caption reads 考核规则员工编号 (assessment rule employee number) for the link row's own id.
		/// </summary>
		public const string PERULE_EMPLOYEEID = "考核规则员工编号";
		public const string PERULEID = "考核规则编号";
		public const string EMPLOYEEID = "员工编号";
		public static readonly string[] Columns = new string[] {
                 PERULE_EMPLOYEEID,
                 PERULEID,
                 EMPLOYEEID
				 };
	}
}
