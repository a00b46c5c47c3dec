namespace att.util
{
	/// <summary>
	/// DoorStatus 门状态
	/// </summary>
	public class DoorStatus
	{
		/// <summary>
		/// 恒开
		/// </summary>
		public const string	UNCONDOPEN = "恒开";

		/// <summary>
		/// 恒关
		/// </summary>
		public const string	UNCONDCLOSE = "恒关";

		/// <summary>
		/// 开
		/// </summary>
		public const string	OPEN = "开";

		/// <summary>
		/// 自动恢复
		/// </summary>
		public const string	AUTORECOVER = "自动恢复";

		/// <summary>
		/// 关
		/// </summary>
		public const string CLOSE = "关";

		/// <summary>
		/// 待关
		/// </summary>
		public const string	WATCHINGCLOSE = "待关";

		/// <summary>
		/// 非法开
		/// </summary>
		public const string	ILLEGALOPEN = "非法开";

		/// <summary>
		/// All seven door states are included in display order; the array is named Types, not
		/// AllTypes.
		/// </summary>
		public static readonly string[] Types = new string[]{UNCONDOPEN, UNCONDCLOSE, OPEN, AUTORECOVER, CLOSE, WATCHINGCLOSE, ILLEGALOPEN};
	}
}
