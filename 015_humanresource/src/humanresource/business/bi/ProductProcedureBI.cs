/*
 * Pairs a product id with a work procedure id and a price, all as read-write strings, plus a
 * read-only DataView.
 */
using etier.business;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// 产品工序
	/// </summary>
	public interface ProductProcedureBI : BusinessInterface
	{
		string PRODUCTPROCEDUREID{get;set;}
		string PRODUCTID{get;set;}
		string WORKPROCEDUREID{get;set;}
		string PRICE{get;set;}

		DataView ProductProcedureDataView {get;}
	}
}
