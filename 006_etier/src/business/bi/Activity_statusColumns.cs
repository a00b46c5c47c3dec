/*
 * Lists the three u_activity_status column names, with Chinese captions aligned by index.
 * DefaultActivity_statusBO walks the English Columns array in UpdateRows and InsertRows to decide
 * which view columns go into its SQL.
 */
namespace etier.business.bi
{
	#region 定义英文字段名
	//定义英文字段名
	public struct Activity_statusEnColumn
	{
		public const string ACTIVITY_STATUSID = "activity_statusid";
		public const string ACTIVITYID = "activityid";
		public const string STATUSID = "statusid";
		
		public static readonly string[] Columns = 
		{
			"activity_statusid"
			,"activityid"
			,"statusid"
		};
	}
	#endregion

	#region 定义中文字段名
	//定义中文字段名
	public struct Activity_statusCnColumn
	{
		public const string ACTIVITY_STATUSID = "动作状态编号";
		public const string ACTIVITYID = "动作编号";
		public const string STATUSID = "状态编号";
		
		public static readonly string[] Columns = 
		{
			 "动作状态编号"
			,"动作编号"
			,"状态编号"
		};
	}
	#endregion
}
