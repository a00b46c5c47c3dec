/*
 * Lists the salary level record's column names and their Chinese captions as two structs with
 * identical constant names. Both Columns arrays hold all five fields in the same order.
 */
using System.Data.SqlClient;


namespace humanresource.business.bi
{	
	#region SalaryLevelEnColumn Struct
	public struct  SalaryLevelEnColumn
	{
		public const string SALARYLEVELID = "salarylevelid";
		public const string DEPTPOSITIONID = "deptpositionid";
		public const string SALARYLEVELNAME = "salarylevelname";
		public const string SALARY = "salary";
		public const string DESCRIPTION = "description";
		
		/// <summary>
		/// Unlike SalaryLevelRefEnColumn, this set includes deptpositionid. Index order must match
		/// SalaryLevelCnColumn.Columns; for example, index 3 is salary here and 工资额 there.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			"salarylevelid",
			"deptpositionid",
			"salarylevelname",
			"salary",
			"description"
			};
	}
	#endregion

	#region SalaryLevelCnColumn Struct
	public struct  SalaryLevelCnColumn
	{
		public const string SALARYLEVELID = "薪级编号";
		public const string DEPTPOSITIONID = "部门职务编号";
		public const string SALARYLEVELNAME = "薪级名称";
		public const string SALARY = "工资额";
		public const string DESCRIPTION = "备注";
		
		public static readonly string[] Columns = new string[]
			{
			"薪级编号",
			"部门职务编号",
			"薪级名称",
			"工资额",
			"备注"
			};
	}
	#endregion
}
