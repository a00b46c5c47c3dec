/*
 * Holds the audited and unaudited labels as text, and Types lists both.
 */
namespace salary.util
{
	/// <summary>
	/// AuditType 的摘要说明。
	/// </summary>
	public class AuditType
	{
		public const string AUDITED="已审核";
		public const string UNAUDITED="未审核";

		public static readonly string [] Types={AUDITED,UNAUDITED};
	}
}
