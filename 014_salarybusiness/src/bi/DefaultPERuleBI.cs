using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultPERule.
	/// </summary>
	public interface DefaultPERuleBI : BusinessInterface, etier.business.common.BaseBI
	{
		string PERULEID{get;set;}
		string RULENAME{get;set;}
		/// <summary>
		/// The status is free text, and this contract does not restrict which values it may take.
		/// </summary>
		string RULESTATUS{get;set;}
		string DESCRIPTION{get;set;}
	}

}
