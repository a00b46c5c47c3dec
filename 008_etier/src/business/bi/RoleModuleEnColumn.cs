/*
 * Lowercase names of the three columns pairing a role id with a module id.
 */
namespace etier.business.bi
{
	public struct RoleModuleEnColumn
	{
		public const string ROLEMODULEID="rolemoduleid";
		public const string ROLEID="roleid";
		public const string MODULEID="moduleid";
		public static readonly string[] Columns=new string[]{ROLEMODULEID,ROLEID,MODULEID} ;
	}
}
