/*
 * Chinese captions for the eight flow-log columns. Columns follows FlowlogEnColumn.Columns
 * exactly, so each index gives the caption of the same column.
 */
namespace etier.business.bi
{
	public struct FlowlogCnColumn
	{
		public const string FLOWLOGID="流程日志编号";
		public const string FLOWID="流程编号";
		public const string USERID="用户编号";
		public const string ACTIVITYID="动作编号";
		public const string STATUSID="状态编号";
		public const string ACTIVITYDATE="动作日期";
		public const string FLOWOBJECTID="流程对象编号";
		public const string DESCRIPTION="备注";
		public static readonly string[] Columns=new string[]{FLOWLOGID,FLOWID,USERID,ACTIVITYID,STATUSID,ACTIVITYDATE,FLOWOBJECTID,DESCRIPTION} ;
	}
}
