namespace etier.business.util
{
	/// <summary>
	/// KindType 常量的定义
	/// </summary>
	public struct KindType
	{
		/// <summary>
		/// A parent id of -1 marks a top-level kind or type.
		/// </summary>
		public const string KINDROOTID="-1";
		public const string TYPEROOTID="-1";
	}
}
