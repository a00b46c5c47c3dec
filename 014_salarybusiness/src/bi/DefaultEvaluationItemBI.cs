/*
 * Declares string properties for an evaluation item under an account. An item can name a parent
 * item and carries a weight and two formula strings.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultEvaluationItem.
	/// </summary>
	public interface DefaultEvaluationItemBI : BusinessInterface, etier.business.common.BaseBI
	{
		string EVALUATIONITEMID{get;set;}
		string EVALUATIONACCOUNTID{get;set;}
		string ITEMNAME{get;set;}
		string PARENTITEMNAME{get;set;}
		string ITEMTYPE{get;set;}
		string DISPLAYFORMULAR{get;set;}
		string DBFORMULAR{get;set;}
		string WEIGHT{get;set;}
		string DESCRIPTION{get;set;}
		/// <summary>
		/// ORDERID is a string, so sorting by it as text puts 10 before 9.
		/// </summary>
		string ORDERID{get;set;}
	}

}
