/*
 * Lowercase column names for the flow-log table, covering flow, user, activity, status, date and
 * flow object. Columns lists the eight in the order shared with FlowlogCnColumn.Columns.
 */
namespace etier.business.bi
{
	public struct FlowlogEnColumn
	{
		public const string FLOWLOGID="flowlogid";
		public const string FLOWID="flowid";
		public const string USERID="userid";
		public const string ACTIVITYID="activityid";
		public const string STATUSID="statusid";
		public const string ACTIVITYDATE="activitydate";
		public const string FLOWOBJECTID="flowobjectid";
		public const string DESCRIPTION="description";
		public static readonly string[] Columns=new string[]{FLOWLOGID,FLOWID,USERID,ACTIVITYID,STATUSID,ACTIVITYDATE,FLOWOBJECTID,DESCRIPTION} ;
	}
}
