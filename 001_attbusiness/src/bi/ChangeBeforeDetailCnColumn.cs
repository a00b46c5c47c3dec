/*
 * Maps each ChangeBeforeDetail column to a Chinese label, given both as named constants and as the
 * Columns array in the same order.
 */
namespace att.business.bi
{
    /// <summary>
    ///调班登记明细表(对应表名ChangeBeforeDetail)
    /// </summary>
    public struct ChangeBeforeDetailCnColumn {
		public const string CHANGEBEFOREDETAILID = "明细编号";
		public const string ATTCHANGEBILLID = "调班登记编号";
		public const string STARTDATE = "开始日期";
		public const string ENDDATE = "结束日期";
		public const string ATTCLASSID = "时段编号";
		public const string COUNTOVERTIME = "加班分数";
		public const string DESCRIPTION = "备注";
		/// <summary>
		/// The literals are repeated here, so a label change must be made in both places.
		/// </summary>
		public static readonly string[] Columns = new string[] {"明细编号", "调班登记编号", "开始日期", "结束日期", "时段编号", "加班分数", "备注"};		
        }
}
