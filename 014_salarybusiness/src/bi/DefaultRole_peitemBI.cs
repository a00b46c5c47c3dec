using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultRole_peitem.
	/// </summary>
	public interface DefaultRole_peitemBI : BusinessInterface, etier.business.common.BaseBI
	{
		/// <summary>
		/// This record links one role to one performance item by their ids.
		/// </summary>
		string ROLE_PEITEMID{get;set;}
		string ROLEID{get;set;}
		string PEITEMID{get;set;}
	}

}
