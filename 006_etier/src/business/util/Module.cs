/*
 * Constants for the u_module table name and the id "0" used for its root.
 */
namespace etier.business.util
{
	/// <summary>
	/// 不是表，表述系统中模块信息
	/// </summary>
	public class Module
	{
		public const string TABLENAME="u_module";
		public const string ROOTID="0";
		public Module()
		{
		}
	}
}
