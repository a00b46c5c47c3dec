namespace att.util
{
	/// <summary>
	/// CheckType 签卡类型
	/// </summary>
	public class CheckType
	{
		/// <summary>
		/// 指纹签卡
		/// </summary>
		public const string	FINGERPRINT="指纹签卡";

		/// <summary>
		/// 刷卡签卡
		/// </summary>
		public const string	IDCARD="磁卡签卡";

		/// <summary>
		/// 脸部识别
		/// </summary>
		public const string	FACE = "脸部识别";

		/// <summary>
		/// OA签卡
		/// </summary>
		public const string	OA="OA签卡";

		/// <summary>
		/// 补签
		/// </summary>
		public const string	ADDCHECK="手工补签";

		/// <summary>
		/// 密码签卡
		/// </summary>
		public const string	PASSWORD="密码签卡";

		/// <summary>
		/// 上班签卡
		/// </summary>
		public const string	INMODE="上班签卡";

		/// <summary>
		/// 下班签卡
		/// </summary>
		public const string	OUTMODE="下班签卡";

		/// <summary>
		/// INMODE and OUTMODE are left out, so they never appear as selectable check types; the
		/// order here is the display order.
		/// </summary>
		public static readonly string[] AllTypes = new string[]{FINGERPRINT, IDCARD, OA, PASSWORD, ADDCHECK, FACE};
	}
}
