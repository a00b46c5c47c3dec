/*
 * Labels for statistics screens; the first two share identifiers with QueryName entries but end in
 * 统计 rather than 查询.
 */
using System.Data.SqlClient;

namespace HumanResource.Util
{
	/// <summary>
	/// 统计结点
	/// </summary>
	public struct StatName
	{
		public const string EMPLOYEEINFO					= "员工信息统计";
		public const string DIMISSIONEMPLOYEE				= "离职员工统计";
        public const string CUSTOMER						= "客户信息统计";
        
	}
}
