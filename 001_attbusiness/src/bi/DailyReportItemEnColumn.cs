/*
 * Lists the DailyReportItem database field names as lowercase constants and an ordered array,
 * paired by member name and position with the Chinese labels in DailyReportItemCnColumn.
 */
namespace att.business.bi
{
    /// <summary>
    ///考勤日报项目设置(数据库英文字段结构)(对应表名DailyReportItem)
    /// </summary>
    public struct DailyReportItemEnColumn {
		public const string DAYREPORTITEMID = "dayreportitemid";
		public const string ITEMNAME = "itemname";
		public const string DISPLAYFORMULAR = "displayformular";
		public const string DBFORMULAR = "dbformular";
		public const string DESCRIPTION = "description";
		public const string ORDERID = "orderid";
		public const string DIGIT = "digit";
		public const string ITEMTYPE = "itemtype";
		public const string HASCOLOR = "hascolor";
		public const string COMPARATION = "comparation";
		public const string COMPAREVALUE = "comparevalue";
		/// <summary>
		/// Reorder or extend this array together with the Cn array to keep the index pairing; for
		/// example, hascolor at index 8 pairs with 异常提示.
		/// </summary>
		public static readonly string[] Columns = new string[] {"dayreportitemid", "itemname", "displayformular", "dbformular", "description", "orderid", "digit", "itemtype", "hascolor", "comparation", "comparevalue"};		
        }
}
