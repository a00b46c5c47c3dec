/*
 * Column names and Chinese captions for the want program record. Unlike the other records here,
 * its first column is deptpositionid rather than an id of its own. Both Columns arrays keep
 * declaration order and line up by index.
 */
using System.Data.SqlClient;


namespace humanresource.business.bi
{	
	#region WantProgramEnColumn Struct
	public struct  WantProgramEnColumn
	{
		public const string DEPTPOSITIONID = "deptpositionid";
		/// <summary>
		/// The string is inreasoncout, spelled this way in both the constant name and its value, so
		/// lookups must match it exactly. Its caption is 合理人数.
		/// </summary>
		public const string INREASONCOUT = "inreasoncout";
		public const string RCOUNT = "rcount";
		public const string DEGREEDESIRE = "degreedesire";
		public const string AGEDESIRE = "agedesire";
		public const string PROGRAMCOUNT = "programcount";
		public const string DESCRIPTION = "description";
		
		public static readonly string[] Columns = new string[]
			{
			"deptpositionid",
			"inreasoncout",
			"rcount",
			"degreedesire",
			"agedesire",
			"programcount",
			"description"
			};
	}
	#endregion

	#region WantProgramCnColumn Struct
	public struct  WantProgramCnColumn
	{
		public const string DEPTPOSITIONID = "部门职务编号";
		public const string INREASONCOUT = "合理人数";
		public const string RCOUNT = "缺口人数";
		public const string DEGREEDESIRE = "文化要求";
		public const string AGEDESIRE = "年龄要求";
		public const string PROGRAMCOUNT = "计划人数";
		public const string DESCRIPTION = "描述";
		
		public static readonly string[] Columns = new string[]
			{
			"部门职务编号",
			"合理人数",
			"缺口人数",
			"文化要求",
			"年龄要求",
			"计划人数",
			"描述"
			};
	}
	#endregion
}
