/*
 * Declares string properties for an evaluation account. CYCLETYPE and OBJECTTYPE are free strings
 * here, so the interface enforces no set of allowed values.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultEvaluationAccount.
	/// </summary>
	public interface DefaultEvaluationAccountBI : BusinessInterface, etier.business.common.BaseBI
	{
		string EVALUATIONACCOUNTID{get;set;}
		string ACCOUNTNAME{get;set;}
		string CYCLETYPE{get;set;}
		string OBJECTTYPE{get;set;}
		string DESCRIPTION{get;set;}
	}

}
