/*
 * Chinese captions for the three role-to-module columns, ordered like RoleModuleEnColumn.Columns.
 */
namespace etier.business.bi
{
	public struct RoleModuleCnColumn
	{
		public const string ROLEMODULEID="角色模块编号";
		public const string ROLEID="角色编号";
		public const string MODULEID="模块编号";
		public static readonly string[] Columns=new string[]{ROLEMODULEID,ROLEID,MODULEID} ;
	}
}
