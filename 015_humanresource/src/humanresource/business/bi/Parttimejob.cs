namespace humanresource.business.bi
{
	/// <summary> 兼职 resid:Parttimejob </summary>
	public interface ParttimejobBI : DefaultParttimejobBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
	/// <summary> 兼职(英文字段名) ParttimejobEnColumn </summary>
	public struct ParttimejobEnColumn
	{
		/// <summary> 兼职编号 </summary>
		public const string PARTTIMEJOBID = "parttimejobid"; 
		/// <summary> 员工编号 </summary>
		public const string EMPLOYEEID = "employeeid"; 
		/// <summary> 部门编号 </summary>
		public const string DEPTID = "deptid"; 
		/// <summary> 兼职职务 </summary>
		public const string POSITIONNAME = "positionname"; 
		/// <summary> 起任日期 </summary>
		public const string STARTDATE = "startdate"; 
		/// <summary> 终止日期 </summary>
		public const string ENDDATE = "enddate"; 
		/// <summary> 工资帐套 </summary>
		public const string ACCOUNTID = "accountid"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "description";

		/// <summary>
		/// Eight field names kept in the same order as ParttimejobCnColumn.Columns. The field
		/// "accountid" sits at index 6 and pairs with the label 工资帐套.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"parttimejobid",
				"employeeid",
				"deptid",
				"positionname",
				"startdate",
				"enddate",
				"accountid",
				"description"
			};
	}
	/// <summary> 兼职(中文字段名) ParttimejobCnColumn </summary>
	public struct ParttimejobCnColumn
	{
		/// <summary> 兼职编号 </summary>
		public const string PARTTIMEJOBID = "兼职编号"; 
		/// <summary> 员工编号 </summary>
		public const string EMPLOYEEID = "员工编号"; 
		/// <summary> 部门编号 </summary>
		public const string DEPTID = "部门编号"; 
		/// <summary> 兼职职务 </summary>
		public const string POSITIONNAME = "兼职职务"; 
		/// <summary> 起任日期 </summary>
		public const string STARTDATE = "起任日期"; 
		/// <summary> 终止日期 </summary>
		public const string ENDDATE = "终止日期"; 
		/// <summary> 工资帐套 </summary>
		public const string ACCOUNTID = "工资帐套"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "备注";

		/// <summary>
		/// Parallels ParttimejobEnColumn.Columns entry for entry. A new field must be inserted at
		/// the same index in both arrays.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"兼职编号",
				"员工编号",
				"部门编号",
				"兼职职务",
				"起任日期",
				"终止日期",
				"工资帐套",
				"备注"
			};
	}
}
