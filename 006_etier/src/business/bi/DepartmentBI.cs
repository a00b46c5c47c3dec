/*
 * Combines the DefaultDepartmentBI properties with lookups and updates keyed by a string id;
 * GetParentDepts returns an untyped ArrayList, so callers must cast its elements.
 */
using System.Collections;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Department业务对象的接口定义
	/// </summary>
	public interface DepartmentBI:DefaultDepartmentBI,BusinessInterface
	{
		string GetDeptNameByID(string deptid);

		ArrayList GetParentDepts(string deptid);

		bool UpdateAllParentDepts();

		bool UpdateParentDepts(string deptid);
	}
}
