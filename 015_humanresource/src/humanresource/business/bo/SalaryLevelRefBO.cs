/*
 * Sorts every salary level reference query by salarylevel by appending an order clause to the
 * caller's condition.
 */
using System.Data;
using etier;
using etier.db;
using etier.business;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	///SalaryLevelRef 的摘要说明。
	/// </summary>
	public class SalaryLevelRefBO : DefaultSalaryLevelRefBO, SalaryLevelRefBI
	{

		public override DataView QueryByCondition(string strWhere)
		{
			if(strWhere!=null && strWhere.Length!=0)
			{
				strWhere+=" order by salarylevel";
			}
			else
			{
				// With no condition, null plus a string gives " 1=1 order by salarylevel", and the
				// always-true 1=1 still comes before the order clause.
				strWhere+=" 1=1 order by salarylevel";
			}
			return base.QueryByCondition(strWhere);
		}
	}
}
