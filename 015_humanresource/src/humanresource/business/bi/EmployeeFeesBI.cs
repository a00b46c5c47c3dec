/*
 * Adds monthly per-employee fee adjustments: water and electricity fees are added or removed as
 * decimal amounts, and the management fee is read back for one employee and month.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	public interface EmployeeFeesBI : DefaultEmployeeFeesBI,BusinessInterface, BaseBI 
	{
		#region functions
		bool AddEmployeeWaterFees(string employeeid, string month, decimal fees);
		bool AddEmployeeElecFees(string employeeid, string month, decimal fees);
		bool RemoveEmployeeWaterFees(string employeeid, string month, decimal fees);
		bool RemoveEmployeeElecFees(string employeeid, string month, decimal fees);
		decimal GetManageFee(string employeeid, string month);
		#endregion
	}

}
