/*
 * Chinese captions for the three role-to-activity columns, ordered like
 * Role_activityEnColumn.Columns.
 */
namespace etier.business.bi
{
	public struct Role_activityCnColumn
	{
		public const string ROLE_ACTIVITYID="角色动作编号";
		public const string ROLEID="角色编号";
		public const string ACTIVITYID="动作编号";
		public static readonly string[] Columns=new string[]{ROLE_ACTIVITYID,ROLEID,ACTIVITYID} ;
	}
}
