/*
 * Declares string properties for one evaluation, tied to an account by EVALUATIONACCOUNTID.
 * STARTDATE and ENDDATE are strings, so nothing here checks that one comes before the other.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultEvaluation.
	/// </summary>
	public interface DefaultEvaluationBI : BusinessInterface, etier.business.common.BaseBI
	{
		string EVALUATIONID{get;set;}
		string EVALUATIONACCOUNTID{get;set;}
		string CYCLE{get;set;}
		string STARTDATE{get;set;}
		string ENDDATE{get;set;}
		string DESCRIPTION{get;set;}
	}

}
