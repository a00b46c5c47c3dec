/*
 * Adds to the DefaultEducationBI record a single query that returns a DataView for one employee
 * ID.
 */
using System.Data;
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	public interface EducationBI : DefaultEducationBI , BusinessInterface, BaseBI 
	{
		#region functions
		DataView QueryByEmployeeID (string employeeid);
		#endregion
	}
}
