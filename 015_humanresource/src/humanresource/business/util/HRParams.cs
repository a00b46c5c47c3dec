/*
 * One shared, mutable static field that stays null until some caller assigns it.
 */
namespace humanresource.business.util
{
	public struct HRParams
	{
		public static string LIMITEDNUMBER=null;
	}
}
