/*
 * Names the 29 employee columns twice, in two structs whose constants and Columns arrays hold
 * identical strings in identical order. Each Columns array repeats the literals instead of
 * referring to the constants, so a renamed value has to be edited in the constant and in its array
 * entry. Nothing here holds state or behaviour.
 */
namespace humanresource.business.bi
{
	/// <summary>
	/// Constant identifiers are the upper-cased column names, and each value keeps the column's
	/// exact mixed casing, such as "EmplID" or "PassWord".
	/// </summary>
	public struct HREmployeeEnColumn
	{
		public const string EMPLID = "EmplID";
		public const string WORKID = "WorkID";
		public const string CARDID = "CardID";
		public const string DEPTID = "DeptID";
		public const string EMPLNAME = "EmplName";
		public const string SEX = "Sex";
		public const string MARRIED = "Married";
		public const string IDENTITYID = "IdentityID";
		public const string CANUSEDOOR = "CanUseDoor";
		public const string OPERATETYPE = "OperateType";
		public const string PASSWORD = "PassWord";
		public const string TEAMID = "TeamID";
		public const string SHIFTID = "ShiftID";
		public const string RULEID = "RuleID";
		public const string WEEKENDID = "WeekendID";
		public const string HOLIDAYENABLE = "HolidayEnable";
		public const string CANUSEEQU = "CanUseEqu";
		public const string ENTRYDATE = "EntryDate";
		public const string LEAVEYN = "LeaveYN";
		public const string LEAVEDATE = "LeaveDate";
		public const string REMARK = "Remark";
		/// <summary>
		/// Unlike the other id columns, this value ends in "Id" rather than "ID"; keep the spelling
		/// as written.
		/// </summary>
		public const string LASTOPERID = "LastOperId";
		public const string LASTOPERDATE = "LastOperDate";
		public const string FORMALDATE = "FormalDate";
		public const string BIRTHDAY = "Birthday";
		public const string TMPADDRESS = "TmpAddress";
		public const string TMPID = "TmpID";
		public const string HOMEADDRESS = "HomeAddress";
		public const string CONTACT = "Contact";
		/// <summary>
		/// Lists all 29 values in the same order as the constants above, so EmplID is at index 0
		/// and Contact at index 28.
		/// </summary>
		public static readonly string[] Columns = new string[]
		{
			"EmplID", 
			"WorkID", 
			"CardID", 
			"DeptID", 
			"EmplName", 
			"Sex", 
			"Married", 
			"IdentityID", 
			"CanUseDoor", 
			"OperateType", 
			"PassWord", 
			"TeamID", 
			"ShiftID", 
			"RuleID", 
			"WeekendID", 
			"HolidayEnable", 
			"CanUseEqu", 
			"EntryDate", 
			"LeaveYN", 
			"LeaveDate", 
			"Remark", 
			"LastOperId", 
			"LastOperDate", 
			"FormalDate", 
			"Birthday", 
			"TmpAddress", 
			"TmpID", 
			"HomeAddress", 
			"Contact"
		};
	}

	/// <summary>
	/// Carries the same 29 names and values as HREmployeeEnColumn, but as separate literals, so a
	/// change to one struct is not picked up by the other.
	/// </summary>
	public struct HREmployeeCnColumn
	{
		public const string EMPLID = "EmplID";
		public const string WORKID = "WorkID";
		public const string CARDID = "CardID";
		public const string DEPTID = "DeptID";
		public const string EMPLNAME = "EmplName";
		public const string SEX = "Sex";
		public const string MARRIED = "Married";
		public const string IDENTITYID = "IdentityID";
		public const string CANUSEDOOR = "CanUseDoor";
		public const string OPERATETYPE = "OperateType";
		public const string PASSWORD = "PassWord";
		public const string TEAMID = "TeamID";
		public const string SHIFTID = "ShiftID";
		public const string RULEID = "RuleID";
		public const string WEEKENDID = "WeekendID";
		public const string HOLIDAYENABLE = "HolidayEnable";
		public const string CANUSEEQU = "CanUseEqu";
		public const string ENTRYDATE = "EntryDate";
		public const string LEAVEYN = "LeaveYN";
		public const string LEAVEDATE = "LeaveDate";
		public const string REMARK = "Remark";
		public const string LASTOPERID = "LastOperId";
		public const string LASTOPERDATE = "LastOperDate";
		public const string FORMALDATE = "FormalDate";
		public const string BIRTHDAY = "Birthday";
		public const string TMPADDRESS = "TmpAddress";
		public const string TMPID = "TmpID";
		public const string HOMEADDRESS = "HomeAddress";
		public const string CONTACT = "Contact";
		/// <summary>
		/// Uses the same order as HREmployeeEnColumn.Columns, so position i names the same column
		/// in both arrays.
		/// </summary>
		public static readonly string[] Columns = new string[]
		{
			"EmplID", 
			"WorkID", 
			"CardID", 
			"DeptID", 
			"EmplName", 
			"Sex", 
			"Married", 
			"IdentityID", 
			"CanUseDoor", 
			"OperateType", 
			"PassWord", 
			"TeamID", 
			"ShiftID", 
			"RuleID", 
			"WeekendID", 
			"HolidayEnable", 
			"CanUseEqu", 
			"EntryDate", 
			"LeaveYN", 
			"LeaveDate", 
			"Remark", 
			"LastOperId", 
			"LastOperDate", 
			"FormalDate", 
			"Birthday", 
			"TmpAddress", 
			"TmpID", 
			"HomeAddress", 
			"Contact"
		};
	}
}
