/*
 * Names the recruiting-site login parameters; this struct is separate from the HumanResource.Util
 * struct with the same name.
 */
using System.Data.SqlClient;

namespace renrelio.util
{
	/// <summary>
	/// 参数名
	/// </summary>
	public struct ParamName
	{
		public const string PASSWORD		= "密码";
		public const string WEBSITENAME		= "招聘网名称";
		public const string WEBSITEUSER		= "招聘网用户名";
		public const string WEBSITEPASS		= "招聘网密码";
	}
}
