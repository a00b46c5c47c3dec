/*
 * Names the employee shift columns as database field names and as matching Chinese captions. It
 * extends the employee shift business interface with three queries that return DataViews: one over
 * a date range with a condition, and two detail queries for a single employee.
 */
using etier.business;
using etier.db;
using System;
using System.Data;
using etier.business.common;
using att.business.dataset;
using att.business.function;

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

		/// <summary>
		/// Position i in this array and in EmployeeShiftCnColumn.Columns name the same column, so a
		/// field name and its caption can be paired by index.
		/// </summary>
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

    public interface EmployeeShiftBI : DefaultEmployeeShiftBI
    {
        /// <summary>
        /// The date range comes as DateTime values, while the extra filter is a plain string.
        /// </summary>
        DataView QueryEmployeeShift(DateTime startdate,DateTime enddate,string condition);
        /// <summary>
        /// The detail overloads differ only in how the days are chosen: a continuous range from
        /// startdate to enddate, or an explicit array of date strings.
        /// </summary>
        DataView QueryEmployeeShiftDetail(DateTime startdate, DateTime enddate, string employeeid);
        DataView QueryEmployeeShiftDetail(string[] selecteddates, string employeeid);
    }
}
