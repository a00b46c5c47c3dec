/*
 * Holds two kind-name strings, for salary item type and salary status.
 */
namespace salary.util
{
	/// <summary>
	/// KindName 的摘要说明。
	/// </summary>
	public class KindName
	{
		public const string SALARYITEMTYPE="工资类型";
		public const string SALARYSTATUS="工资状态";
		public KindName()
		{			
		}
	}
}
