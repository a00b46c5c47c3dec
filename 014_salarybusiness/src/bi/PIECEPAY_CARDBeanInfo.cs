/*
 * Names the six piece-pay card columns, with lowercase keys in PiecepayCardEnColumn and Chinese
 * captions in PiecepayCardCnColumn, in matching order so that index i pairs them.
 */
using System.ComponentModel.Design;

namespace salary.business.bi
{
	public struct PiecepayCardEnColumn
	{
		public const string PIECEPAYCARDID = "piecepaycardid";
		public const string EMPLOYEEID = "employeeid";
		/// <summary>
		/// PIECEPAYCARDID is the card's own id column, while PIECEPAYCARDNO is captioned as the
		/// card number; PiecepayDetailEnColumn.PIECEPAYCARDID reuses the first key.
		/// </summary>
		public const string PIECEPAYCARDNO = "piecepaycardno";
		public const string PIECEPAYDATE = "piecepaydate";
		public const string HOLIDAYRATE = "holidayrate";
		public const string PIECEPAYTOTAL = "piecepaytotal";
		public static readonly string[] Columns = new string[] {
                 PIECEPAYCARDID,
                 EMPLOYEEID,
                 PIECEPAYCARDNO,
                 PIECEPAYDATE,
                 HOLIDAYRATE,
                 PIECEPAYTOTAL
				 };
	}
	
	public struct PiecepayCardCnColumn
	{
		public const string PIECEPAYCARDID = "计件卡编号";
		public const string EMPLOYEEID = "员工编号";
		public const string PIECEPAYCARDNO = "计件卡卡号";
		/// <summary>
		/// The date column is captioned only as 月份 (month).
		/// </summary>
		public const string PIECEPAYDATE = "月份";
		public const string HOLIDAYRATE = "假期比例";
		public const string PIECEPAYTOTAL = "计件金额";
		public static readonly string[] Columns = new string[] {
                 PIECEPAYCARDID,
                 EMPLOYEEID,
                 PIECEPAYCARDNO,
                 PIECEPAYDATE,
                 HOLIDAYRATE,
                 PIECEPAYTOTAL
				 };
	}
}
