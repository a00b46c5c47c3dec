/*
 * Lists parent-department rows whose deptid no longer exists in u_department, using a NOT IN
 * subquery.
 */
using System.Data;

using etier.db;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// ParentDeptsBO 的摘要说明。
	/// </summary>
	public class ParentDeptsBO:DefaultParentDeptsBO,ParentDeptsBI,BusinessInterface
	{
		public DataView QueryDeletedDepts()
		{
			string strWhere = "deptid not in(select deptid from u_department)";
			return this.QueryByCondition(strWhere);
		}
	}
}
