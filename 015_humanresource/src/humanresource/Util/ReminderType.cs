/*
 * Reminder category labels and repeat intervals; RepeatTypes holds all four intervals, with
 * NotRepeat last.
 */
namespace HumanResource.Util
{
	public class ReminderType
	{
		public const string ContractReminder="合同到期提醒";
		public const string ContractTryoutReminder="合同试用到期提醒";
		public const string BirthdayReminder="员工生日提醒";
		public const string CTAYALTER="暂住证到期提醒";
		public const string MARRYALTER="婚育证到期提醒";
		public const string WORKALTER="工作提醒";
		public const string OtherReminder="其他提醒";
		public const string FLOWREMINDER="流程审批提醒";
		public const string  CONTACTREMINDER="接触提醒";
		public const string  CUSTOMERREMINDER="客户关联提醒";
		public const string  CUSTOMERBIRTHDAY="客户生日提醒";
		public const string SALESCONTRACT = "销售合同到期提醒";
		public const string DOCUMENTREMINDER = "文档到期提醒";
		public const string WeekRepeat ="每周";
		public const string MonthRepeat = "每月";
		public const string YearRepeat = "每年";
		public const string NotRepeat = "不重复";
		public static readonly string[] RepeatTypes=new string[]{WeekRepeat,MonthRepeat,YearRepeat,NotRepeat};
		/// <summary>
		/// A subset of the categories: ContractTryoutReminder, FLOWREMINDER and DOCUMENTREMINDER
		/// are declared but left out, and OtherReminder is placed last.
		/// </summary>
		public static readonly string[] ReminderTypes=new string[]{ContractReminder,BirthdayReminder,CTAYALTER,
																	  MARRYALTER,WORKALTER,CONTACTREMINDER,
																	  CUSTOMERREMINDER,CUSTOMERBIRTHDAY,SALESCONTRACT,
																	  OtherReminder};
	}
	
}
