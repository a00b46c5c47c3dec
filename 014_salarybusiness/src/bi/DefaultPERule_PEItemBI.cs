using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultPERule_PEItem.
	/// </summary>
	public interface DefaultPERule_PEItemBI : BusinessInterface, etier.business.common.BaseBI
	{
		/// <summary>
		/// This record links one performance rule to one performance item by their ids.
		/// </summary>
		string PERULE_PEITEMID{get;set;}
		string PERULEID{get;set;}
		string PEITEMID{get;set;}
	}

}
