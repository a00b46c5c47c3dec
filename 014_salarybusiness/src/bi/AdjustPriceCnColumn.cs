/*
 * Chinese labels for the three t_adjustprice columns, listed in Columns in the same order as
 * AdjustPriceEnColumn.Columns.
 */
#pragma warning disable 1591
namespace salary.business.bi
{
	/// <summary>
	/// t_adjustprice的中文字段名列表.
	/// </summary>
	public struct AdjustPriceCnColumn
	{
		public const string ADJUSTPRICEID = "调整编号";
		public const string ADJUSTCAUSE = "调整原因";
		public const string ADJUSTPRICE = "调整价格";
		public static readonly string[] Columns = new string[] 
		{
		 ADJUSTPRICEID
		,ADJUSTCAUSE
		,ADJUSTPRICE};
	

	}
}
