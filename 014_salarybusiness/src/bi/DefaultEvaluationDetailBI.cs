/*
 * Declares string properties for a detail line linked to an evaluation by EVALUATIONID. It pairs
 * an object id and an item name with a level value that is held as text.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultEvaluationDetail.
	/// </summary>
	public interface DefaultEvaluationDetailBI : BusinessInterface, etier.business.common.BaseBI
	{
		string EVALUATIONDETAILID{get;set;}
		string EVALUATIONID{get;set;}
		string EVALUATIONDATE{get;set;}
		string OBJECTID{get;set;}
		string ITEMNAME{get;set;}
		string PELEVELVALUE{get;set;}
		string DESCRIPTION{get;set;}
	}

}
