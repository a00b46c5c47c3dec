/*
 * Shared strings for the business layer: yes/no text, reminder and schedule labels, online states,
 * and keys such as MusicPath and OperName that must keep their exact spelling.
 */
namespace humanresource.business
{
	public struct TypeNames
	{
		public const string STRYES ="是";
		public const string STRNO ="否";
		public const string ISALTER="登录提醒"; 
		public const string OTHERALTER="其它提醒";
		public const string ENPROVINCE="provincename";
		public const string ALTERAHEADDAY="提醒提前天数";
		public const string ALERTTYPE="工作提醒";
		public const string SCHEDULEFORMTITLE="日程安排";
		/// <summary>
		/// Two-digit month strings from 01 to 12, with index 0 for January, matching the MM part of
		/// DateTimeFormat.DATEFORMAT.
		/// </summary>
		public static readonly string[] MonthColumn = new string[]{"01","02","03","04","05","06",
															  "07","08","09","10","11","12"};
		public const string MUSICPATH="MusicPath";
		public const string ISALERTTIME="IsAlertTime";
		public const string OPERNAME="OperName";
		public const string ADDEMPLOYEE = "新增";
		public const string LEAVEEMPLOYEE = "离职";
		public const string LOGINDEPTID = "登录部门编号";
		public  const string  ONLINE =  "在线";
		public  const string OFFLINE   =  "离线";
		public  const string COMPANYNAME = "企业名称"; 
		public  const string ATTRIBUTENAME = "属性名称"; 
		public  const string ATTRIBUTEVALUE = "属性值";
		public const string NOTDISPLAY="不显示";
	}
}
