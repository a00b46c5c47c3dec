/*
 * Chinese captions for the three role columns, ordered like RoleEnColumn.Columns.
 */
namespace etier.business.bi
{
	public struct RoleCnColumn
	{
		public const string ROLEID="角色编号";
		public const string ROLENAME="角色名称";
		public const string DESCRIPTION="备注";
		public static readonly string[] Columns=new string[]{ROLEID,ROLENAME,DESCRIPTION} ;
	}
}
