namespace att.util
{
	/// <summary>
	/// ShiftType 班次类型
	/// </summary>
	public class ShiftType
	{
		/// <summary>
		/// 规律班次
		/// </summary>
		public const string SHIFT="规律班次";

		/// <summary>
		/// 智能班次
		/// </summary>
		public const string AUTOSHIFT="智能排班";

		/// <summary>
		/// 自由班次
		/// </summary>
		public const string FREESHIFT="自由排班";

		/// <summary>
		/// 临时班次
		/// </summary>
		public const string TEMPSHIFT="临时排班";

		/// <summary>
		/// 休息日
		/// </summary>
		public const string HOLIDAY="休息日";

		/// <summary>
		/// TEMPSHIFT and HOLIDAY are left out on purpose, so users cannot pick them as a shift
		/// type; they are set only by code.
		/// </summary>
		public static readonly string[] AllTypes=new string[] {SHIFT,
																  AUTOSHIFT,
																  FREESHIFT};

	}
}
