namespace humanresource.business.bi
{
	/// <summary> 产品 resid:Product </summary>
	public partial interface ProductBI
	{
	}
	/// <summary> 产品(英文字段名) ProductEnColumn </summary>
	public struct ProductEnColumn
	{
		/// <summary> 产品编号 </summary>
		public const string PRODUCTID = "productid"; 
		/// <summary> 产品代号 </summary>
		public const string PRODUCTCODE = "productcode"; 
		/// <summary> 产品名称 </summary>
		public const string PRODUCTNAME = "productname"; 
		/// <summary> 产品规格 </summary>
		public const string PRODUCTTYPE1 = "producttype1"; 
		/// <summary> 产品型号 </summary>
		public const string PRODUCTTYPE2 = "producttype2"; 
		/// <summary> 单位1 </summary>
		public const string UNIT1 = "unit1"; 
		/// <summary> 单位2 </summary>
		public const string UNIT2 = "unit2"; 
		/// <summary> 描述 </summary>
		public const string DESCRIPTION = "description";

		/// <summary>
		/// Eight field names aligned with ProductCnColumn.Columns. "producttype1" is labelled 产品规格
		/// and "producttype2" is labelled 产品型号, so swapping either entry swaps the labels.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"productid",
				"productcode",
				"productname",
				"producttype1",
				"producttype2",
				"unit1",
				"unit2",
				"description"
			};
	}
	/// <summary> 产品(中文字段名) ProductCnColumn </summary>
	public struct ProductCnColumn
	{
		/// <summary> 产品编号 </summary>
		public const string PRODUCTID = "产品编号"; 
		/// <summary> 产品代号 </summary>
		public const string PRODUCTCODE = "产品代号"; 
		/// <summary> 产品名称 </summary>
		public const string PRODUCTNAME = "产品名称"; 
		/// <summary> 产品规格 </summary>
		public const string PRODUCTTYPE1 = "产品规格"; 
		/// <summary> 产品型号 </summary>
		public const string PRODUCTTYPE2 = "产品型号"; 
		/// <summary> 单位1 </summary>
		public const string UNIT1 = "单位1"; 
		/// <summary> 单位2 </summary>
		public const string UNIT2 = "单位2"; 
		/// <summary> 描述 </summary>
		public const string DESCRIPTION = "描述";

		/// <summary>
		/// Parallels ProductEnColumn.Columns by index. DESCRIPTION is labelled 描述 here, not 备注 as
		/// in most other types.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"产品编号",
				"产品代号",
				"产品名称",
				"产品规格",
				"产品型号",
				"单位1",
				"单位2",
				"描述"
			};
	}
}
