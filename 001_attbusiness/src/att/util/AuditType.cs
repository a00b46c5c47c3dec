namespace att.util
{
	/// <summary>
	/// AuditType 审核类型
	/// </summary>
	public class AuditType
	{
		/// <summary>
		/// 已审核
		/// </summary>
		public const string	AUDITED = "已审核";

		/// <summary>
		/// 未审核
		/// </summary>
		public const string	UNAUDITED = "未审核";

		/// <summary>
		/// Only these two states exist; bills store the Chinese text itself.
		/// </summary>
		public static readonly string[] AllTypes = new string[]{AUDITED, UNAUDITED};

	}
}
