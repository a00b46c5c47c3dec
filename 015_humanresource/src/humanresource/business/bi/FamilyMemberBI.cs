/*
 * Adds to the DefaultFamilyMemberBI record one query that returns a DataView for one employee ID.
 */
using System.Data;
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	public partial interface FamilyMemberBI : DefaultFamilyMemberBI , BusinessInterface, BaseBI 
	{
		#region functions
		DataView QueryByEmployeeID (string employeeid);
		#endregion
	}
}
