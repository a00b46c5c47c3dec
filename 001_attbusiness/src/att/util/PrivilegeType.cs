namespace att.util
{
	/// <summary>
	/// PrivilegeType 权限类型
	/// </summary>
	public class PrivilegeType
	{
		/// <summary>
		/// 管理员
		/// </summary>
		public const string	ADMIN="管理员";

		/// <summary>
		/// 一般用户
		/// </summary>
		public const string	USER="一般用户";

		/// <summary>
		/// REGISTER is the third privilege level; the list below puts USER first, so it is the
		/// first option shown.
		/// </summary>
		public const string	REGISTER="登记员";

		/// <summary>
		/// The order differs from the declaration order; USER appears first.
		/// </summary>
		public static readonly string[] AllTypes = new string[]{USER,ADMIN, REGISTER};
	}
}
