namespace att.util
{
	/// <summary>
	/// AttItemType 考勤项目类型
	/// </summary>
	public class AttItemType
	{
		/// <summary>
		/// 数值项目
		/// </summary>
		public const  string	NUMBER="数值项目";

		/// <summary>
		/// 文本项目
		/// </summary>
		public const  string	TEXT="文本项目";

		/// <summary>
		/// 预定义公式
		/// </summary>
		public const  string	PREDEFINE="预定义公式";

		/// <summary>
		/// Lists every item type in display order; keep it in step with the constants above.
		/// </summary>
		public static readonly string[] AllTypes = new string[]{NUMBER,TEXT,PREDEFINE};
	}
}
