/*
 * Declares string properties that join a product and a procedure by their ids. It adds a code, a
 * name, a unit price, a bad price, a work time and a time price, all as strings.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultProductProcedure.
	/// </summary>
	public interface DefaultProductProcedureBI : BusinessInterface, etier.business.common.BaseBI
	{
		string PRODUCTPROCEDUREID{get;set;}
		string PRODUCTID{get;set;}
		string PROCEDUREID{get;set;}
		string PRODUCTPROCEDURECODE{get;set;}
		string PRODUCTPROCEDURENAME{get;set;}
		string UNITPRICE{get;set;}
		string BADPRICE{get;set;}
		string DESCRIPTION{get;set;}
		string WORKTIME{get;set;}
		string TIMEPRICE{get;set;}
	}

}
