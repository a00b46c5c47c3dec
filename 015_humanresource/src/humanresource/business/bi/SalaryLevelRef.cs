/*
 * Column names and Chinese captions for the salary level reference record, four fields each. Both
 * Columns arrays are in declaration order, so they line up by index.
 */
using System.Data.SqlClient;


namespace humanresource.business.bi
{	
	#region SalaryLevelRefEnColumn Struct
	public struct  SalaryLevelRefEnColumn
	{
		public const string SALARYLEVELREFID = "salarylevelrefid";
		public const string SALARYLEVEL = "salarylevel";
		public const string SALARY = "salary";
		public const string DESCRIPTION = "description";
		
		/// <summary>
		/// Its salary entry is the same string as SalaryLevelEnColumn.SALARY, so a column name
		/// alone does not tell the two records apart.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			"salarylevelrefid",
			"salarylevel",
			"salary",
			"description"
			};
	}
	#endregion

	#region SalaryLevelRefCnColumn Struct
	public struct  SalaryLevelRefCnColumn
	{
		public const string SALARYLEVELREFID = "薪级定义编号";
		public const string SALARYLEVEL = "薪级";
		public const string SALARY = "工资额";
		public const string DESCRIPTION = "备注";
		
		public static readonly string[] Columns = new string[]
			{
			"薪级定义编号",
			"薪级",
			"工资额",
			"备注"
			};
	}
	#endregion
}
