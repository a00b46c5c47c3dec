/*
 * Column names and Chinese captions for the transfer detail record, seven fields each. Both
 * Columns arrays are in declaration order, so they pair by index.
 */
using System.Data.SqlClient;


namespace humanresource.business.bi
{	
	#region TransferDetailEnColumn Struct
	public struct  TransferDetailEnColumn
	{
		public const string TRANSFERDETAILID = "transferdetailid";
		public const string TRANSFERID = "transferid";
		public const string TRANSFERITEM = "transferitem";
		/// <summary>
		/// Captioned 数据库项目, a separate column from transferitem (异动项目). Each detail row has one
		/// beforevalue column and one aftervalue column.
		/// </summary>
		public const string DBITEM = "dbitem";
		public const string BEFOREVALUE = "beforevalue";
		public const string AFTERVALUE = "aftervalue";
		public const string DESCRIPTION = "description";
		
		public static readonly string[] Columns = new string[]
			{
			"transferdetailid",
			"transferid",
			"transferitem",
			"dbitem",
			"beforevalue",
			"aftervalue",
			"description"
			};
	}
	#endregion

	#region TransferDetailCnColumn Struct
	public struct  TransferDetailCnColumn
	{
		public const string TRANSFERDETAILID = "异动明细编号";
		public const string TRANSFERID = "异动编号";
		public const string TRANSFERITEM = "异动项目";
		public const string DBITEM = "数据库项目";
		public const string BEFOREVALUE = "异动前值";
		public const string AFTERVALUE = "异动后值";
		public const string DESCRIPTION = "备注";
		
		public static readonly string[] Columns = new string[]
			{
			"异动明细编号",
			"异动编号",
			"异动项目",
			"数据库项目",
			"异动前值",
			"异动后值",
			"备注"
			};
	}
	#endregion
}
