/*
 * Adds one operation that takes a source and a destination department ID and returns a bool.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	public interface HREmployeeBI : DefaultHREmployeeBI, BusinessInterface, BaseBI 
	{
		#region functions
		bool ChangeDeptID(string srcDeptID,string destDeptID);
		#endregion
	}
}
