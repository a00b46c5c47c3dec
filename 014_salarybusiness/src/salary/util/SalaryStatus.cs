/*
 * Defines a single salary status, closed, and Types lists only that one.
 */
namespace salary.util
{
	/// <summary>
	/// SalaryStatus 的摘要说明。
	/// </summary>
	public class SalaryStatus
	{
		public const string CLOSED="已结算";

		public static readonly string[] Types={CLOSED};
		public SalaryStatus()
		{			
		}
	}
}
