/*
 * Defines the salary-settlement state labels: reverse settlement, updated and settled.
 */
using System.Data.SqlClient;

namespace HumanResource.Util
{
	/// <summary>
	/// 工资状态信息
	/// </summary>
	public struct WageStatus
	{
		public const string REBALANCE				= "反结算";
		public const string MODIFIED				= "已更新";		
		public const string COMPLETED				= "已结算";	
	}
}
