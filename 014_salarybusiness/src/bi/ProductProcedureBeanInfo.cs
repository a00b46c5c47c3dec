/*
 * Names the ten columns of a product procedure, the pairing of a product with a procedure that
 * carries its own code, name and prices; the lowercase keys in ProductProcedureEnColumn and the
 * Chinese captions in ProductProcedureCnColumn follow the same order.
 */
using System.ComponentModel.Design;

namespace salary.business.bi
{
	public struct ProductProcedureEnColumn
	{
		public const string PRODUCTPROCEDUREID = "productprocedureid";
		public const string PRODUCTID = "productid";
		public const string PROCEDUREID = "procedureid";
		public const string PRODUCTPROCEDURECODE = "productprocedurecode";
		public const string PRODUCTPROCEDURENAME = "productprocedurename";
		public const string UNITPRICE = "unitprice";
		public const string BADPRICE = "badprice";
		/// <summary>
		/// DESCRIPTION sits at index 7, with WORKTIME and TIMEPRICE after it at 8 and 9, so the
		/// remark is not the last column here either.
		/// </summary>
		public const string DESCRIPTION = "description";
		public const string WORKTIME = "worktime";
		public const string TIMEPRICE = "timeprice";
		public static readonly string[] Columns = new string[] {
                 PRODUCTPROCEDUREID,
                 PRODUCTID,
                 PROCEDUREID,
                 PRODUCTPROCEDURECODE,
                 PRODUCTPROCEDURENAME,
                 UNITPRICE,
                 BADPRICE,
                 DESCRIPTION,
                 WORKTIME,
                 TIMEPRICE
				 };
	}
	
	public struct ProductProcedureCnColumn
	{
		public const string PRODUCTPROCEDUREID = "产品工序编号";
		public const string PRODUCTID = "产品编号";
		public const string PROCEDUREID = "工序编号";
		public const string PRODUCTPROCEDURECODE = "产品工序代码";
		public const string PRODUCTPROCEDURENAME = "产品工序名称";
		public const string UNITPRICE = "计件单价";
		public const string BADPRICE = "损坏单价";
		public const string DESCRIPTION = "备注";
		public const string WORKTIME = "工时";
		/// <summary>
		/// WORKTIME is captioned 工时 (work hours) and TIMEPRICE 工价 (labour rate), next to the piece
		/// prices 计件单价 and 损坏单价.
		/// </summary>
		public const string TIMEPRICE = "工价";
		public static readonly string[] Columns = new string[] {
                 PRODUCTPROCEDUREID,
                 PRODUCTID,
                 PROCEDUREID,
                 PRODUCTPROCEDURECODE,
                 PRODUCTPROCEDURENAME,
                 UNITPRICE,
                 BADPRICE,
                 DESCRIPTION,
                 WORKTIME,
                 TIMEPRICE
				 };
	}
}
