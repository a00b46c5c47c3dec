namespace att.util
{
	/// <summary>
	/// ParamType 参数类型
	/// </summary>
	public class ParamType
	{
		/// <summary>
		/// 系统参数
		/// </summary>
		public const string	SYSTEMPARAM = "系统参数";

		/// <summary>
		/// 自定义参数
		/// </summary>
		public const string	CUSTOMPARAM = "自定义参数";

		/// <summary>
		/// System and custom are the only parameter kinds offered.
		/// </summary>
		public static readonly string[] AllTypes = new string[]{SYSTEMPARAM, CUSTOMPARAM};
	}
}
