/*
 * Help file name plus bracketed registered and unregistered tags.
 */
namespace HumanResource.Util
{
	public struct HelpName
	{   
		public const string HelpFileName="易天人力资源管理系统帮助.CHM";
		public const string ISRESTORY ="[注册版本]";
		public const string UNRESTORY ="[未注册]";
	}
}
