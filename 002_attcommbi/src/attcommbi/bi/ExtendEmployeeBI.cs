/*
 * Adds to EmployeeBI two DataSet queries: one for every employee number, and one for the employee
 * that matches a single number.
 */
using System.Data;

namespace attcommbi.bi
{
	/// <summary>
	/// 自定义的 BI：员工：查询全部工号、按工号查询员工（实现见 attcommbi.bo.ExtendEmployeeBO）
	/// </summary>
	public interface ExtendEmployeeBI : humanresource.business.bi.EmployeeBI
	{
		DataSet QueryAllEmployeeNo();
		DataSet GetEmployeeByEmployeeNo(string strEmployeeNo);
	}
}
