/*
 * Declares string properties for a performance detail that ties an employee and a date to an item,
 * sub-item and level by id. It also holds the level value itself.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultPerformanceDetail.
	/// </summary>
	public interface DefaultPerformanceDetailBI : BusinessInterface, etier.business.common.BaseBI
	{
		string PERFORMANCEDETAILID{get;set;}
		string PERFORMANCEDATE{get;set;}
		string PEITEMID{get;set;}
		string PESUBITEMID{get;set;}
		string PELEVELID{get;set;}
		string PELEVELVALUE{get;set;}
		/// <summary>
		/// ISLINKED and STATUS are strings, so implementers decide which values mean linked or a
		/// given status.
		/// </summary>
		string ISLINKED{get;set;}
		string DESCRIPTION{get;set;}
		string EMPLOYEEID{get;set;}
		string STATUS{get;set;}
	}

}
