/*
 * Extends DefaultSalaryLevelBI with one lookup by department position id that returns a DataView.
 */
using etier.business;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// 薪金等级
	/// </summary>
	public interface SalaryLevelBI : humanresource.business.bi.DefaultSalaryLevelBI
	{
		DataView QueryByDeptPositionID(string deptpostionid);
	}
}
