using etier.business;
using etier.db;

namespace att.business.bi
{
    public struct EmployeeShiftEnColumn
	{
		//员工排班编号
		public const string EMPLOYEESHIFTID = "employeeshiftid";
		//员工编号
		public const string EMPLOYEEID = "employeeid";
		//班次编号
		public const string SHIFTID = "shiftid";
		//开始日期
		public const string STARTDATE = "startdate";
		//结束日期
		public const string ENDDATE = "enddate";
		//排班类型
		public const string SHIFTTYPE = "shifttype";

		public static readonly string[] Columns = new string[]
			{
			EMPLOYEESHIFTID
			,EMPLOYEEID
			,SHIFTID
			,STARTDATE
			,ENDDATE
			,SHIFTTYPE
			};
	}

	public struct EmployeeShiftCnColumn
	{
		//员工排班编号
		public const string EMPLOYEESHIFTID = "员工排班编号";
		//员工编号
		public const string EMPLOYEEID = "员工编号";
		//班次编号
		public const string SHIFTID = "班次编号";
		//开始日期
		public const string STARTDATE = "开始日期";
		//结束日期
		public const string ENDDATE = "结束日期";
		//排班类型
		public const string SHIFTTYPE = "排班类型";

		public static readonly string[] Columns = new string[]
			{
			EMPLOYEESHIFTID
			,EMPLOYEEID
			,SHIFTID
			,STARTDATE
			,ENDDATE
			,SHIFTTYPE
			};
	}

}
