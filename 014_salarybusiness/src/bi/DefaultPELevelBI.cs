using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultPELevel.
	/// </summary>
	public interface DefaultPELevelBI : BusinessInterface, etier.business.common.BaseBI
	{
		string PELEVELID{get;set;}
		string PELEVELNAME{get;set;}
		/// <summary>
		/// The level value is a string, so it must be parsed before it is used in any weighting.
		/// </summary>
		string PELEVELVALUE{get;set;}
		string DESCRIPTION{get;set;}
	}

}
