/*
 * Adds department-ID lookups and in-place ID and name updates to the DefaultHRDeptBI record; every
 * argument is a string.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	public interface HRDeptBI : DefaultHRDeptBI, BusinessInterface, BaseBI 
	{
		#region properties
		#endregion

		#region functions
		string GetHRDeptIDByID(string deptid);
		string GetMaxSonDeptIDByID(string deptid);
		bool UpdateIDs(string oldid,string newid);
		bool UpdateName(string etierid, string name);
		#endregion
	}

}
