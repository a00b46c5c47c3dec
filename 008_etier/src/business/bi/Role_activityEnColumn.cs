/*
 * Lowercase names of the three columns pairing a role id with an activity id, kept in Columns.
 */
namespace etier.business.bi
{
	public struct Role_activityEnColumn
	{
		public const string ROLE_ACTIVITYID="role_activityid";
		public const string ROLEID="roleid";
		public const string ACTIVITYID="activityid";
		public static readonly string[] Columns=new string[]{ROLE_ACTIVITYID,ROLEID,ACTIVITYID} ;
	}
}
