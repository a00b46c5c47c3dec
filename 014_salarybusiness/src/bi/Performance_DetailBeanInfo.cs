/*
 * Names the ten columns of a performance detail row, which refers to an assessment item, a
 * sub-item and a level by their id keys and carries a score, a linked flag, an employee and a
 * status; the lowercase keys and the Chinese captions are listed in the same order.
 */
using System.ComponentModel.Design;

namespace salary.business.bi
{
	public struct PerformanceDetailEnColumn
	{
		public const string PERFORMANCEDETAILID = "performancedetailid";
		public const string PERFORMANCEDATE = "performancedate";
		public const string PEITEMID = "peitemid";
		public const string PESUBITEMID = "pesubitemid";
		public const string PELEVELID = "pelevelid";
		public const string PELEVELVALUE = "pelevelvalue";
		public const string ISLINKED = "islinked";
		/// <summary>
		/// DESCRIPTION is not last here: it sits at Columns[7], followed by EMPLOYEEID at 8 and
		/// STATUS at 9, so code that reads by index must not assume the remark closes the row.
		/// </summary>
		public const string DESCRIPTION = "description";
		public const string EMPLOYEEID = "employeeid";
		public const string STATUS = "status";
		public static readonly string[] Columns = new string[] {
                 PERFORMANCEDETAILID,
                 PERFORMANCEDATE,
                 PEITEMID,
                 PESUBITEMID,
                 PELEVELID,
                 PELEVELVALUE,
                 ISLINKED,
                 DESCRIPTION,
                 EMPLOYEEID,
                 STATUS
				 };
	}
	
	public struct PerformanceDetailCnColumn
	{
		public const string PERFORMANCEDETAILID = "考核明细编号";
		public const string PERFORMANCEDATE = "考核日期";
		public const string PEITEMID = "考核项目编号";
		public const string PESUBITEMID = "考核子项编号";
		public const string PELEVELID = "考核等级编号";
		public const string PELEVELVALUE = "考核分值";
		public const string ISLINKED = "是否连带";
		public const string DESCRIPTION = "备注";
		public const string EMPLOYEEID = "员工编号";
		public const string STATUS = "状态";
		public static readonly string[] Columns = new string[] {
                 PERFORMANCEDETAILID,
                 PERFORMANCEDATE,
                 PEITEMID,
                 PESUBITEMID,
                 PELEVELID,
                 PELEVELVALUE,
                 ISLINKED,
                 DESCRIPTION,
                 EMPLOYEEID,
                 STATUS
				 };
	}
}
