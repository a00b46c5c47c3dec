namespace att.util
{
	/// <summary>
	/// KindName 考勤基础设置代码类型，每个类型一个常量
	/// </summary>
	public class KindName
	{
		/// <summary>
		/// 设置代码类型调班类型
		/// </summary>
		public const string	ATTCHANGETYPE="调班类型";

		/// <summary>
		/// 设置代码类型考勤记录导入列公式
		/// </summary>
		public const string	ATTIMPORTSQL="考勤记录导入列公式";
	}
}
