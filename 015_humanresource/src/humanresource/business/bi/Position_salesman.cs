namespace humanresource.business.bi
{
	/// <summary> 职务业务员 resid:Position_salesman </summary>
	public partial interface Position_salesmanBI
	{
	}
	/// <summary> 职务业务员(英文字段名) Position_salesmanEnColumn </summary>
	public struct Position_salesmanEnColumn
	{
		/// <summary> 职务业务员编号 </summary>
		public const string POSITION_SALESMANID = "position_salesmanid"; 
		/// <summary> 职务编号 </summary>
		public const string DEPTPOSITIONID = "deptpositionid"; 
		/// <summary> 业务员编号 </summary>
		public const string EMPLOYEEID = "employeeid";

		/// <summary>
		/// Field names aligned with Position_salesmanCnColumn.Columns. Here "employeeid" is
		/// labelled 业务员编号, not 员工编号 as in the other types.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"position_salesmanid",
				"deptpositionid",
				"employeeid"
			};
	}
	/// <summary> 职务业务员(中文字段名) Position_salesmanCnColumn </summary>
	public struct Position_salesmanCnColumn
	{
		/// <summary> 职务业务员编号 </summary>
		public const string POSITION_SALESMANID = "职务业务员编号"; 
		/// <summary> 职务编号 </summary>
		public const string DEPTPOSITIONID = "职务编号"; 
		/// <summary> 业务员编号 </summary>
		public const string EMPLOYEEID = "业务员编号";

		/// <summary>
		/// Parallels Position_salesmanEnColumn.Columns by index. Both arrays hold three entries.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"职务业务员编号",
				"职务编号",
				"业务员编号"
			};
	}
}
