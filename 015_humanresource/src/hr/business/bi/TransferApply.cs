/*
 * Holds two parallel sets of string constants for the transfer application record.
 * TransferApplyEnColumn gives the lower-case database column names, and TransferApplyCnColumn
 * gives a Chinese caption under each of the same constant names. Each struct also has a static
 * Columns array. The two arrays list the same 25 fields in the same order, so entry i of one is
 * the caption or name for entry i of the other. The arrays are shorter than the constant sets:
 * transfercause and status have constants but no array entry.
 */
using System.Data.SqlClient;


namespace hr.business.bi
{	
	#region TransferApplyEnColumn Struct
	/// <summary>
	/// Constant names match their string values except OLDPOSITIONFACTOR and NEWPOSITIONFACTOR,
	/// whose values end in positionpayfactor. Code comparing against column names sees the value,
	/// not the constant name.
	/// </summary>
	public struct  TransferApplyEnColumn
	{
		public const string TRANSFERAPPLYID = "transferapplyid";
		public const string EMPLOYEEID = "employeeid";
		public const string TRANSFERCAUSE = "transfercause";
		public const string TRANSFERTYPE = "transfertype";
		public const string TRANSFERDATE = "transferdate";
		public const string OLDDEPTID = "olddeptid";
		public const string OLDDEPTNAME = "olddeptname";
		public const string OLDPOSITION = "oldposition";
		public const string OLDPOSITIONPAY = "oldpositionpay";
		public const string NEWDEPTID = "newdeptid";
		public const string NEWDEPTNAME = "newdeptname";
		public const string NEWPOSITION = "newposition";
		public const string NEWPOSITIONPAY = "newpositionpay";
		public const string STATUS = "status";
		public const string DESCRIPTION = "description";
		public const string OLDBASESALARY = "oldbasesalary";
		public const string OLDBASESALARYFACTOR = "oldbasesalaryfactor";
		public const string OLDPOSITIONFACTOR = "oldpositionpayfactor";
		public const string NEWBASESALARY = "newbasesalary";
		public const string NEWBASESALARYFACTOR = "newbasesalaryfactor";
		public const string NEWPOSITIONFACTOR = "newpositionpayfactor";
		public const string OLDEMPLOYEESTATUS = "oldemployeestatus";
		public const string OLDEMPLOYEETYPE = "oldemployeetype";
		public const string OLDPOSITIONTYPE = "oldpositiontype";
		public const string NEWEMPLOYEESTATUS = "newemployeestatus";
		public const string NEWEMPLOYEETYPE = "newemployeetype";
		public const string NEWPOSITIONTYPE = "newpositiontype";
		
		/// <summary>
		/// The order differs from the constant declarations: transferdate comes third, and
		/// description and transfertype sit between newposition and oldpositionpay. TRANSFERCAUSE
		/// and STATUS are left out, so a loop over this array never touches those two columns.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			"transferapplyid",
			"employeeid",
			"transferdate",
			"olddeptid",
			"olddeptname",
			"oldposition",
			"newdeptid",
			"newdeptname",
			"newposition",
			"description",
			"transfertype",
			"oldpositionpay",
			"newpositionpay",
			"oldbasesalary",
			"oldbasesalaryfactor",
			"oldpositionpayfactor",
			"newbasesalary",
			"newbasesalaryfactor",
			"newpositionpayfactor",
			"oldemployeestatus",
			"oldemployeetype",
			"oldpositiontype",
			"newemployeestatus",
			"newemployeetype",
			"newpositiontype"
			};
	}
	#endregion

	#region TransferApplyCnColumn Struct
	public struct  TransferApplyCnColumn
	{
		public const string TRANSFERAPPLYID = "员工调动申请";
		public const string EMPLOYEEID = "员工编号";
		public const string TRANSFERCAUSE = "异动原由";
		public const string TRANSFERTYPE = "异动种类";
		public const string TRANSFERDATE = "异动日期";
		public const string OLDDEPTID = "异动前部门编号";
		public const string OLDDEPTNAME = "异动前部门名称";
		public const string OLDPOSITION = "异动前职务";
		public const string OLDPOSITIONPAY = "异动前岗薪";
		public const string NEWDEPTID = "异动后部门编号";
		public const string NEWDEPTNAME = "异动后部门名称";
		public const string NEWPOSITION = "异动后职务";
		public const string NEWPOSITIONPAY = "异动后岗薪";
		public const string STATUS = "当前状态";
		public const string DESCRIPTION = "备注";
		public const string OLDBASESALARY = "调动前基本工资";
		public const string OLDBASESALARYFACTOR = "调动前效益系数";
		public const string OLDPOSITIONFACTOR = "调动前岗薪系数";
		public const string NEWBASESALARY = "调动后基本工资";
		public const string NEWBASESALARYFACTOR = "调动后效益系数";
		public const string NEWPOSITIONFACTOR = "调动后岗薪系数";
		public const string OLDEMPLOYEESTATUS = "调动前状态";
		public const string OLDEMPLOYEETYPE = "调动前类型";
		public const string OLDPOSITIONTYPE = "调动前工种";
		public const string NEWEMPLOYEESTATUS = "调动后状态";
		public const string NEWEMPLOYEETYPE = "调动后类型";
		public const string NEWPOSITIONTYPE = "调动后工种";
		
		/// <summary>
		/// Kept in step with TransferApplyEnColumn.Columns; for example, index 2 is 异动日期 here and
		/// transferdate there. Inserting, removing or reordering an entry in only one array shifts
		/// every later pairing.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			"员工调动申请",
			"员工编号",
			"异动日期",
			"异动前部门编号",
			"异动前部门名称",
			"异动前职务",
			"异动后部门编号",
			"异动后部门名称",
			"异动后职务",
			"备注",
			"异动种类",
			"异动前岗薪",
			"异动后岗薪",
			"调动前基本工资",
			"调动前效益系数",
			"调动前岗薪系数",
			"调动后基本工资",
			"调动后效益系数",
			"调动后岗薪系数",
			"调动前状态",
			"调动前类型",
			"调动前工种",
			"调动后状态",
			"调动后类型",
			"调动后工种"
			};
	}
	#endregion
}
