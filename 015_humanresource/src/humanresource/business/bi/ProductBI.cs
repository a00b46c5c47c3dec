/*
 * Exposes product fields as read-write string properties, plus a read-only DataView, on the
 * BusinessInterface contract.
 */
using etier.business;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// 产品
	/// </summary>
	public partial interface ProductBI : BusinessInterface
	{
		string PRODUCTID{get;set;}
		string PRODUCTCODE{get;set;}
		string PRODUCTNAME{get;set;}
		string PRODUCTTYPE1{get;set;}
		string PRODUCTTYPE2{get;set;}
		string UNIT1{get;set;}
		string UNIT2{get;set;}
		string DESCRIPTION{get;set;}

		/// <summary>
		/// Has only a getter, so callers cannot replace the view.
		/// </summary>
		DataView ProductDataView {get;}
	}
}
