namespace humanresource.business.bi
{
	/// <summary> 数据录入员 resid:Piecepaymanager </summary>
	public interface PiecepaymanagerBI
	{
	}
	/// <summary> 数据录入员(英文字段名) PiecepaymanagerEnColumn </summary>
	public struct PiecepaymanagerEnColumn
	{
		/// <summary> 录入员编号 </summary>
		public const string PIECEPAYMANAGERID = "piecepaymanagerid"; 
		/// <summary> 工号 </summary>
		public const string EMPLOYEENO = "employeeno"; 
		/// <summary> 密码 </summary>
		public const string CPASSWORD = "cpassword";

		/// <summary>
		/// Three field names aligned with PiecepaymanagerCnColumn.Columns. "cpassword" is the last
		/// entry, at index 2.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"piecepaymanagerid",
				"employeeno",
				"cpassword"
			};
	}
	/// <summary> 数据录入员(中文字段名) PiecepaymanagerCnColumn </summary>
	public struct PiecepaymanagerCnColumn
	{
		/// <summary> 录入员编号 </summary>
		public const string PIECEPAYMANAGERID = "录入员编号"; 
		/// <summary> 工号 </summary>
		public const string EMPLOYEENO = "工号"; 
		/// <summary> 密码 </summary>
		public const string CPASSWORD = "密码";

		/// <summary>
		/// Index-aligned with PiecepaymanagerEnColumn.Columns, so 密码 at index 2 labels "cpassword".
		/// </summary>
		public static readonly string[] Columns = 
			{
				"录入员编号",
				"工号",
				"密码"
			};
	}
}
