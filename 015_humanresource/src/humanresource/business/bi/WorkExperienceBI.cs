/*
 * Extends DefaultWorkExperienceBI with one lookup by employee id that returns a DataView.
 */
using etier.business;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// 員工工作經歷
	/// </summary>
	public interface WorkExperienceBI : humanresource.business.bi.DefaultWorkExperienceBI
	{
		DataView QueryByEmployeeID(string employeeid);
	}
}
