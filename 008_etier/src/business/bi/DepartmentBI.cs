/*
 * Adds to DefaultDepartmentBI lookups of a department's name and ancestors, as an ArrayList or a
 * single string, and UpdateAllParentDepts and UpdateParentDepts, each returning a bool.
 */
using System.Collections;
using System.Web.Security;

using etier.business.common;
using etier.business.bi;
using etier.db;
using etier.util;

namespace etier.business.bi
{
	public interface DepartmentBI:DefaultDepartmentBI,BusinessInterface
	{
		string GetDeptNameByID(string deptid);
		ArrayList GetParentDepts(string deptid);
		string GetParentDeptString(string deptid);

		bool UpdateAllParentDepts();
		bool UpdateParentDepts(string deptid);

	}
}
