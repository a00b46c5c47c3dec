/*
 * Lists the keys of a per-department numbering setting (prefix, digit count, first number and
 * remarks) and a Chinese label for each under the same names.
 */
namespace humanresource.business.bi{
	public struct DeptPrefixEnColumn
	{
		public const string DEPTID = "deptid";
		public const string PREFIX = "prefix";
		public const string DIGIT = "digit";
		public const string FIRSTNUMBER = "firstnumber";
		public const string REMARKS = "remarks";
		
		
		public static readonly string[] Columns = new string[]{DEPTID
,PREFIX
,DIGIT
,FIRSTNUMBER
,REMARKS
};

	}

	
	public struct DeptPrefixCnColumn
	{
		public const string DEPTID = "部门编号";
		public const string PREFIX = "前缀";
		public const string DIGIT = "位数";
		public const string FIRSTNUMBER = "起始编号";
		public const string REMARKS = "描述";
		
		/// <summary>
		/// Same order as DeptPrefixEnColumn.Columns, so keys and labels pair by index.
		/// </summary>
		public static readonly string[] Columns = new string[]{DEPTID
,PREFIX
,DIGIT
,FIRSTNUMBER
,REMARKS
};

	}

	

}
