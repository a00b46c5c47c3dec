namespace att.util
{
	/// <summary>
	/// UserCardStatus 卡片状态
	/// </summary>
	public class UserCardStatus
	{
		/// <summary>
		/// 已发卡
		/// </summary>
		public const string	ISSUED = "已发卡";

		/// <summary>
		/// 已挂失
		/// </summary>
		public const string	LOSTED = "已挂失";

		/// <summary>
		/// 已注销
		/// </summary>
		public const string	CANCELED = "已注销";

		/// <summary>
		/// Covers every card state; values are stored as Chinese text.
		/// </summary>
		public static readonly string[] Types = new string[]{ISSUED, LOSTED, CANCELED};
	}
}
