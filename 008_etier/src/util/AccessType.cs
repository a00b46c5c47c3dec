namespace etier.util
{

	/// <summary>
	/// 访问类型
	/// </summary>
	public struct AccessType
    {
		/// <summary>
		/// 访问类型
		/// </summary>
		public const string READONLY = "只读";
		/// <summary>
		/// 访问类型
		/// </summary>
		public const string DISPLAYONLY = "只显示";
		/// <summary>
		/// 访问类型
		/// </summary>
		public const string READWRITE = "可读写";

		/// <summary>
		/// 访问类型数组
		/// </summary>
        public readonly static string[] AccessTypes = {READWRITE,READONLY,DISPLAYONLY};
    }
}
