/*
 * Extends DefaultMarryBI with one lookup by employee id that returns a DataView.
 */
using etier.business;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// 员工婚姻
	/// </summary>
	public partial interface MarryBI : humanresource.business.bi.DefaultMarryBI
	{
		DataView QueryByEmployeeID(string Employeeid);
	}
}
