using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// Moves employees from one department to another.
	/// </summary>
	public interface EREmployeeBI : DefaultEREmployeeBI, BusinessInterface, BaseBI 
	{
		#region functions
		bool ChangeDeptID(string srcDeptID,string destDeptID);
		#endregion
	}

}
