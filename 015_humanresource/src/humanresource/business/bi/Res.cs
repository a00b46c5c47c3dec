namespace humanresource.business.bi
{
	/// <summary> 员工物品 resid:Res </summary>
	public partial interface ResBI
	{
	}
	/// <summary> 员工物品(英文字段名) ResEnColumn </summary>
	public struct ResEnColumn
	{
		/// <summary> 物品编号 </summary>
		public const string RESID = "resid"; 
		/// <summary> 物品名称 </summary>
		public const string RESNAME = "resname"; 
		/// <summary> 物资类型 </summary>
		public const string RESTYPE = "restype"; 
		/// <summary> 规格型号 </summary>
		public const string RESSPEC = "resspec"; 
		/// <summary> 单位 </summary>
		public const string UNITS = "units"; 
		/// <summary> 单价 </summary>
		public const string PRICE = "price"; 
		/// <summary> 数量 </summary>
		public const string QUANTITY = "quantity"; 
		/// <summary> 需要归还 </summary>
		public const string ISRETURN = "isreturn"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "description";

		/// <summary>
		/// Nine field names aligned with ResCnColumn.Columns. "price" and "quantity" sit at indexes
		/// 5 and 6, and "isreturn" follows at index 7.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"resid",
				"resname",
				"restype",
				"resspec",
				"units",
				"price",
				"quantity",
				"isreturn",
				"description"
			};
	}
	/// <summary> 员工物品(中文字段名) ResCnColumn </summary>
	public struct ResCnColumn
	{
		/// <summary> 物品编号 </summary>
		public const string RESID = "物品编号"; 
		/// <summary> 物品名称 </summary>
		public const string RESNAME = "物品名称"; 
		/// <summary> 物资类型 </summary>
		public const string RESTYPE = "物资类型"; 
		/// <summary> 规格型号 </summary>
		public const string RESSPEC = "规格型号"; 
		/// <summary> 单位 </summary>
		public const string UNITS = "单位"; 
		/// <summary> 单价 </summary>
		public const string PRICE = "单价"; 
		/// <summary> 数量 </summary>
		public const string QUANTITY = "数量"; 
		/// <summary> 需要归还 </summary>
		public const string ISRETURN = "需要归还"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "备注";

		/// <summary>
		/// Parallels ResEnColumn.Columns by index. 需要归还 at index 7 labels "isreturn".
		/// </summary>
		public static readonly string[] Columns = 
			{
				"物品编号",
				"物品名称",
				"物资类型",
				"规格型号",
				"单位",
				"单价",
				"数量",
				"需要归还",
				"备注"
			};
	}
}
