/*
 * Lowercase names of the three role columns. Columns matches RoleCnColumn's order index by index.
 */
namespace etier.business.bi
{
	public struct RoleEnColumn
	{
		public const string ROLEID="roleid";
		public const string ROLENAME="rolename";
		public const string DESCRIPTION="description";
		public static readonly string[] Columns=new string[]{ROLEID,ROLENAME,DESCRIPTION} ;
	}
}
