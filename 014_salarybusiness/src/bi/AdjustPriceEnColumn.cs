/*
 * Database column names of t_adjustprice; Columns keeps the order of AdjustPriceCnColumn.Columns,
 * so equal indexes pair a column with its Chinese label.
 */
#pragma warning disable 1591
namespace salary.business.bi
{
	/// <summary>
	/// t_adjustprice的英文字段名列表.
	/// </summary>
	public struct AdjustPriceEnColumn
	{
		public const string ADJUSTPRICEID = "adjustpriceid";
		public const string ADJUSTCAUSE = "adjustcause";
		public const string ADJUSTPRICE = "adjustprice";
		public static readonly string[] Columns = new string[] 
		{
		 ADJUSTPRICEID
		,ADJUSTCAUSE
		,ADJUSTPRICE};
	

	}
}
