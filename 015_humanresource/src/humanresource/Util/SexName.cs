namespace HumanResource.Util
{
	/// <summary>
	/// 性别名称
	/// </summary>
	public class SexName
	{
		/// <summary>
		/// 男性
		/// </summary>
		public const string MALE = "男";

		/// <summary>
		/// 女性
		/// </summary>
		public const string WOMAN = "女";
		/// <summary>
		/// Types lists MALE then WOMAN. KindName.Sex is the category label.
		/// </summary>
		public static readonly string[] Types = {MALE,WOMAN}; 
	}
}
