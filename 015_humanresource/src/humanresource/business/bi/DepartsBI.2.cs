using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// Department operations that keep department ids and names in step with another system.
	/// </summary>
	public interface DepartsBI : DefaultDepartsBI, BusinessInterface, BaseBI 
	{
		#region functions
		string	GetERDeptIDByID( string deptid);
		/// <summary>
		/// Changes a department id from the old value to the new one.
		/// </summary>
		bool UpdateIDs(string oldid, string newid);
		bool UpdateName(string etierid, string name);
		string GetMaxSonDeptIDByID(string deptid);
		#endregion
	}

}
