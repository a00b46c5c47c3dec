/*
 * Holds the account status codes as strings, and Types lists them as audited, unaudited, stopped.
 */
namespace salary.util
{
	/// <summary>
	/// AccountStatus 的摘要说明。
	/// </summary>
	public class AccountStatus
	{
		public const string AUDITED="1";
		public const string UNAUDITED="2";
		public const string STOPPED="0";
		public static readonly string[] Types={AUDITED,UNAUDITED,STOPPED};
		public AccountStatus()
		{			
		}
	}
}
