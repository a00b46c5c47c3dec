/*
 * Names the insurance periods: monthly, yearly and one-time. Types lists them in that order.
 */
namespace salary.util
{
	/// <summary>
	/// InsurancePeriodsType 的摘要说明。
	/// </summary>
	public class InsurancePeriodsType
	{
		public const string MONTHLY="按月投保";
		public const string YEARLY="按年投保";
		public const string ONCE="一次性投保";
		public static readonly string[] Types={MONTHLY,YEARLY,ONCE};
		public InsurancePeriodsType()
		{
		}
	}
}
