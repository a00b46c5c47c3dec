namespace humanresource.business.bi
{
	/// <summary> 婚育信息 resid:Marry </summary>
	public partial interface MarryBI
	{
	}
	/// <summary> 婚育信息(英文字段名) MarryEnColumn </summary>
	public struct MarryEnColumn
	{
		/// <summary> 婚育信息编号 </summary>
		public const string MARRYID = "marryid"; 
		/// <summary> 员工编号 </summary>
		public const string EMPLOYEEID = "employeeid"; 
		/// <summary> 婚否 </summary>
		public const string ISMARRY = "ismarry"; 
		/// <summary> 婚育证编号 </summary>
		public const string MARRYNUMBER = "marrynumber"; 
		/// <summary> 有效期 </summary>
		public const string GOODLENGTH = "goodlength"; 
		/// <summary> 鉴定日期 </summary>
		public const string CHECKUPDATE = "checkupdate"; 
		/// <summary> 生育情况 </summary>
		public const string BEARDETAILS = "beardetails"; 
		/// <summary> 节育措施 </summary>
		public const string BIRTHSTEP = "birthstep"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "description";

		/// <summary>
		/// Nine field names kept in the same order as MarryCnColumn.Columns. Index 4, "goodlength",
		/// pairs with the label 有效期. Changing the order of one array without the other mislabels
		/// the fields.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"marryid",
				"employeeid",
				"ismarry",
				"marrynumber",
				"goodlength",
				"checkupdate",
				"beardetails",
				"birthstep",
				"description"
			};
	}
	/// <summary> 婚育信息(中文字段名) MarryCnColumn </summary>
	public struct MarryCnColumn
	{
		/// <summary> 婚育信息编号 </summary>
		public const string MARRYID = "婚育信息编号"; 
		/// <summary> 员工编号 </summary>
		public const string EMPLOYEEID = "员工编号"; 
		/// <summary> 婚否 </summary>
		public const string ISMARRY = "婚否"; 
		/// <summary> 婚育证编号 </summary>
		public const string MARRYNUMBER = "婚育证编号"; 
		/// <summary> 有效期 </summary>
		public const string GOODLENGTH = "有效期"; 
		/// <summary> 鉴定日期 </summary>
		public const string CHECKUPDATE = "鉴定日期"; 
		/// <summary> 生育情况 </summary>
		public const string BEARDETAILS = "生育情况"; 
		/// <summary> 节育措施 </summary>
		public const string BIRTHSTEP = "节育措施"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "备注";

		/// <summary>
		/// Index-aligned with MarryEnColumn.Columns. Both arrays must keep the same length, nine
		/// here, or an index lookup into the shorter one fails.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"婚育信息编号",
				"员工编号",
				"婚否",
				"婚育证编号",
				"有效期",
				"鉴定日期",
				"生育情况",
				"节育措施",
				"备注"
			};
	}
}
