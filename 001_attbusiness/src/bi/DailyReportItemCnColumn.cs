/*
 * Supplies Chinese labels for the eleven DailyReportItem columns; DailyReportItemEnColumn declares
 * the same member names in the same order, holding the database field names.
 */
namespace att.business.bi
{
    /// <summary>
    ///考勤日报项目设置(对应表名DailyReportItem)
    /// </summary>
    public struct DailyReportItemCnColumn {
		public const string DAYREPORTITEMID = "项目编号";
		public const string ITEMNAME = "项目名称";
		public const string DISPLAYFORMULAR = "显示公式";
		public const string DBFORMULAR = "数据库公式";
		public const string DESCRIPTION = "备注";
		public const string ORDERID = "序号";
		public const string DIGIT = "小数位数";
		public const string ITEMTYPE = "项目类型";
		public const string HASCOLOR = "异常提示";
		public const string COMPARATION = "比较符号";
		public const string COMPAREVALUE = "比较值";
		/// <summary>
		/// Index i here matches index i of DailyReportItemEnColumn.Columns; for example, index 5 is
		/// 序号 here and orderid there.
		/// </summary>
		public static readonly string[] Columns = new string[] {"项目编号", "项目名称", "显示公式", "数据库公式", "备注", "序号", "小数位数", "项目类型", "异常提示", "比较符号", "比较值"};		
        }
}
