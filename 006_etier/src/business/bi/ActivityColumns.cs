/*
 * Holds the column names of activity records twice: as constants and as an ordered array. A second
 * struct holds the matching Chinese display captions. The two Columns arrays line up by index, so
 * the caption for ActivityEnColumn.Columns[i] is ActivityCnColumn.Columns[i].
 */
namespace etier.business.bi
{
	#region 定义英文字段名
	//定义英文字段名
	public struct ActivityEnColumn
	{
		public const string ACTIVITYID = "activityid";
		public const string FLOWID = "flowid";
		public const string ACTIVITYNAME = "activityname";
		public const string DESCRIPTION = "description";
		public const string ISACTION = "isaction";
		
		public static readonly string[] Columns = 
		{
			"activityid"
			,"flowid"
			,"activityname"
			,"description"
			,"isaction"
		};
	}
	#endregion

	#region 定义中文字段名
	//定义中文字段名
	public struct ActivityCnColumn
	{
		public const string ACTIVITYID = "动作编号";
		public const string FLOWID = "流程编号";
		public const string ACTIVITYNAME = "动作名称";
		public const string DESCRIPTION = "备注";
		public const string ISACTION = "是否执行";
		
		public static readonly string[] Columns = 
		{
			 "动作编号"
			,"流程编号"
			,"动作名称"
			,"备注"
			,"是否执行"
		};
	}
	#endregion
}
