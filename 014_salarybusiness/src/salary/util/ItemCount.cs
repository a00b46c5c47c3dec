/*
 * Fixes item counts at 100 salary items, 100 performance items and 60 attendance items.
 */
namespace salary.util
{
	/// <summary>
	/// ItemCount 的摘要说明。
	/// </summary>
	public class ItemCount
	{
		public const int SALARYITEMCOUNT=100;
		public const int PERFORMANCEITEMCOUNT=100;	
		public const int ATTENDANCEITEMCOUNT=60;
		public ItemCount()
		{
		}
	}
}
