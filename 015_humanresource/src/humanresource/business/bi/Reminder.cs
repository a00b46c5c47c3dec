namespace humanresource.business.bi
{
	/// <summary> 事件提醒 resid:Reminder </summary>
	public partial interface ReminderBI
	{
	}
	/// <summary> 事件提醒(英文字段名) ReminderEnColumn </summary>
	public struct ReminderEnColumn
	{
		/// <summary> 提醒编号 </summary>
		public const string REMINDERID = "reminderid"; 
		/// <summary> 用户编号 </summary>
		public const string USERID = "userid"; 
		/// <summary> 事件名称 </summary>
		public const string REMINDERNAME = "remindername"; 
		/// <summary> 事件类型 </summary>
		public const string REMINDERTYPE = "remindertype"; 
		/// <summary> 事件日期 </summary>
		public const string REMINDERDATE = "reminderdate"; 
		/// <summary> 结束日期 </summary>
		public const string ENDDATE = "enddate"; 
		/// <summary> 警告日期 </summary>
		public const string ALERTDATE = "alertdate"; 
		/// <summary> 重复类型 </summary>
		public const string REPEATTYPE = "repeattype"; 
		/// <summary> 相关编号 </summary>
		public const string ASSOCIATEDID = "associatedid"; 
		/// <summary> 是否提醒 </summary>
		public const string ISALERT = "isalert"; 
		/// <summary> 描述 </summary>
		public const string DESCRIPTION = "description"; 
		/// <summary> 警告时间 </summary>
		public const string ALERTTIME = "alerttime"; 
		/// <summary> 是否阴历 </summary>
		public const string ISLUNARDATE = "islunardate"; 
		/// <summary> 员工编号 </summary>
		public const string EMPLOYEEID = "employeeid";

		/// <summary>
		/// Fourteen field names aligned with ReminderCnColumn.Columns. The date fields appear in
		/// the order "reminderdate", "enddate", "alertdate". "alerttime" comes later, at index 11,
		/// and "employeeid" is last.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"reminderid",
				"userid",
				"remindername",
				"remindertype",
				"reminderdate",
				"enddate",
				"alertdate",
				"repeattype",
				"associatedid",
				"isalert",
				"description",
				"alerttime",
				"islunardate",
				"employeeid"
			};
	}
	/// <summary> 事件提醒(中文字段名) ReminderCnColumn </summary>
	public struct ReminderCnColumn
	{
		/// <summary> 提醒编号 </summary>
		public const string REMINDERID = "提醒编号"; 
		/// <summary> 用户编号 </summary>
		public const string USERID = "用户编号"; 
		/// <summary> 事件名称 </summary>
		public const string REMINDERNAME = "事件名称"; 
		/// <summary> 事件类型 </summary>
		public const string REMINDERTYPE = "事件类型"; 
		/// <summary> 事件日期 </summary>
		public const string REMINDERDATE = "事件日期"; 
		/// <summary> 结束日期 </summary>
		public const string ENDDATE = "结束日期"; 
		/// <summary> 警告日期 </summary>
		public const string ALERTDATE = "警告日期"; 
		/// <summary> 重复类型 </summary>
		public const string REPEATTYPE = "重复类型"; 
		/// <summary> 相关编号 </summary>
		public const string ASSOCIATEDID = "相关编号"; 
		/// <summary> 是否提醒 </summary>
		public const string ISALERT = "是否提醒"; 
		/// <summary> 描述 </summary>
		public const string DESCRIPTION = "描述"; 
		/// <summary> 警告时间 </summary>
		public const string ALERTTIME = "警告时间"; 
		/// <summary> 是否阴历 </summary>
		public const string ISLUNARDATE = "是否阴历"; 
		/// <summary> 员工编号 </summary>
		public const string EMPLOYEEID = "员工编号";

		/// <summary>
		/// Index-aligned with ReminderEnColumn.Columns, fourteen entries each. 是否阴历 at index 12
		/// labels "islunardate".
		/// </summary>
		public static readonly string[] Columns = 
			{
				"提醒编号",
				"用户编号",
				"事件名称",
				"事件类型",
				"事件日期",
				"结束日期",
				"警告日期",
				"重复类型",
				"相关编号",
				"是否提醒",
				"描述",
				"警告时间",
				"是否阴历",
				"员工编号"
			};
	}
}
