/*
 * Declares string properties for a named function with a type and a formula, all held as text
 * alongside the BusinessInterface and BaseBI contracts.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultFunction.
	/// </summary>
	public interface DefaultFunctionBI : BusinessInterface, etier.business.common.BaseBI
	{
		string FUNCTIONID{get;set;}
		string FUNCTIONNAME{get;set;}
		string FUNCTIONTYPE{get;set;}
		string FUNCTIONFORMULA{get;set;}
		string DESCRIPTION{get;set;}
	}

}
