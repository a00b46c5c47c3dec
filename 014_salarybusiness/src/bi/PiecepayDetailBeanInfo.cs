/*
 * Names the twelve columns of a piece-pay detail row, which points to its card through
 * PIECEPAYCARDID and to a product procedure through PRODUCTPROCEDUREID; PiecepayDetailEnColumn
 * gives the lowercase keys and PiecepayDetailCnColumn the Chinese captions, with both Columns
 * arrays in the same order.
 */
using System.ComponentModel.Design;

namespace salary.business.bi
{
	public struct PiecepayDetailEnColumn
	{
		public const string PIECEPAYDETAILID = "piecepaydetailid";
		public const string PIECEPAYCARDID = "piecepaycardid";
		public const string PIECEPAYDETAILDATE = "piecepaydetaildate";
		public const string PRODUCTPROCEDUREID = "productprocedureid";
		/// <summary>
		/// UNITPRICE and BADPRICE share their key text and captions (计件单价, 损坏单价) with
		/// ProductProcedureEnColumn and ProductProcedureCnColumn, so both tables use the same
		/// column names for the piece price and the damage price.
		/// </summary>
		public const string UNITPRICE = "unitprice";
		public const string BADPRICE = "badprice";
		public const string QUANTITY = "quantity";
		public const string BADQUANTITY = "badquantity";
		/// <summary>
		/// ADJUSTCAUSE and ADJUSTPRICE are captioned as the adjustment reason and the adjustment
		/// amount; TOTAL is captioned only 金额 (amount).
		/// </summary>
		public const string ADJUSTCAUSE = "adjustcause";
		public const string ADJUSTPRICE = "adjustprice";
		public const string TOTAL = "total";
		public const string DESCRIPTION = "description";
		/// <summary>
		/// The quantities sit at indexes 6 and 7, right after the two prices at 4 and 5.
		/// </summary>
		public static readonly string[] Columns = new string[] {
                 PIECEPAYDETAILID,
                 PIECEPAYCARDID,
                 PIECEPAYDETAILDATE,
                 PRODUCTPROCEDUREID,
                 UNITPRICE,
                 BADPRICE,
                 QUANTITY,
                 BADQUANTITY,
                 ADJUSTCAUSE,
                 ADJUSTPRICE,
                 TOTAL,
                 DESCRIPTION
				 };
	}
	
	public struct PiecepayDetailCnColumn
	{
		public const string PIECEPAYDETAILID = "计件明细编号";
		public const string PIECEPAYCARDID = "计件卡编号";
		public const string PIECEPAYDETAILDATE = "计件明细日期";
		public const string PRODUCTPROCEDUREID = "产品工序编号";
		public const string UNITPRICE = "计件单价";
		public const string BADPRICE = "损坏单价";
		public const string QUANTITY = "计件数量";
		public const string BADQUANTITY = "损坏数量";
		public const string ADJUSTCAUSE = "调整原因";
		public const string ADJUSTPRICE = "调整金额";
		public const string TOTAL = "金额";
		public const string DESCRIPTION = "备注";
		public static readonly string[] Columns = new string[] {
                 PIECEPAYDETAILID,
                 PIECEPAYCARDID,
                 PIECEPAYDETAILDATE,
                 PRODUCTPROCEDUREID,
                 UNITPRICE,
                 BADPRICE,
                 QUANTITY,
                 BADQUANTITY,
                 ADJUSTCAUSE,
                 ADJUSTPRICE,
                 TOTAL,
                 DESCRIPTION
				 };
	}
}
