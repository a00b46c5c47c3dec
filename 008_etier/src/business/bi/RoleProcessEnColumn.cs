/*
 * Lowercase names of the three columns pairing a role id with a process id, kept in Columns.
 */
namespace etier.business.bi
{
	public struct RoleProcessEnColumn
	{
		public const string ROLEPROCESSID="roleprocessid";
		public const string ROLEID="roleid";
		public const string PROCESSID="processid";
		public static readonly string[] Columns=new string[]{ROLEPROCESSID,ROLEID,PROCESSID} ;
	}
}
