/*
 * Names the monthly report item columns as database field names and as Chinese captions. It
 * extends the report item business interface with three methods: a formula check, a query by item
 * type and a save of the display order taken from a DataView. The two structs list the same eleven
 * columns in the same order.
 */
using etier.business;
using etier.db;
using System.Data;
using etier.business.common;
using att.business.dataset;

namespace att.business.bi
{
    public struct MonthReportItemEnColumn
	{
		//项目编号
		public const string MONTHREPORTITEMID = "monthreportitemid";
		//项目名称
		public const string ITEMNAME = "itemname";
		//显示公式
		public const string DISPLAYFORMULAR = "displayformular";
		//数据库公式
		public const string DBFORMULAR = "dbformular";
		//备注
		public const string DESCRIPTION = "description";
		//序号
		public const string ORDERID = "orderid";
		//小数位数
		public const string DIGIT = "digit";
		//项目类型
		public const string ITEMTYPE = "itemtype";
		//异常提示
		public const string HASCOLOR = "hascolor";
		//比较符号
		public const string COMPARATION = "comparation";
		//比较值
		public const string COMPAREVALUE = "comparevalue";

		/// <summary>
		/// Position i here and in MonthReportItemCnColumn.Columns name the same column.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			MONTHREPORTITEMID
			,ITEMNAME
			,DISPLAYFORMULAR
			,DBFORMULAR
			,DESCRIPTION
			,ORDERID
			,DIGIT
			,ITEMTYPE
			,HASCOLOR
			,COMPARATION
			,COMPAREVALUE
			};
	}

	public struct MonthReportItemCnColumn
	{
		//项目编号
		public const string MONTHREPORTITEMID = "项目编号";
		//项目名称
		public const string ITEMNAME = "项目名称";
		//显示公式
		public const string DISPLAYFORMULAR = "显示公式";
		//数据库公式
		public const string DBFORMULAR = "数据库公式";
		//备注
		public const string DESCRIPTION = "备注";
		//序号
		public const string ORDERID = "序号";
		//小数位数
		public const string DIGIT = "小数位数";
		//项目类型
		public const string ITEMTYPE = "项目类型";
		//异常提示
		public const string HASCOLOR = "异常提示";
		//比较符号
		public const string COMPARATION = "比较符号";
		//比较值
		public const string COMPAREVALUE = "比较值";

		public static readonly string[] Columns = new string[]
			{
			MONTHREPORTITEMID
			,ITEMNAME
			,DISPLAYFORMULAR
			,DBFORMULAR
			,DESCRIPTION
			,ORDERID
			,DIGIT
			,ITEMTYPE
			,HASCOLOR
			,COMPARATION
			,COMPAREVALUE
			};
	}

    public interface MonthReportItemBI : DefaultMonthReportItemBI
    {
        /// <summary>
        /// Takes a database formula string, the kind kept in the DBFORMULAR column, and answers
        /// with a bool.
        /// </summary>
        bool TestFormular(string dbformular);
        /// <summary>
        /// The item type arrives as a string and the matching items come back as a DataView.
        /// </summary>
        DataView QueryByItemType(string itemtype);
        /// <summary>
        /// Takes the edited DataView and reports success as a bool; it is the counterpart of the
        /// ORDERID column listed above.
        /// </summary>
        bool SaveOrderByDataView(DataView dv);
    }
}
