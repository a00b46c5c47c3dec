/*
 * Declares string properties for a sub-item that links a PEItem and a PELevel by their ids. It
 * carries a name and a weighting held as text.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultPESubItem.
	/// </summary>
	public interface DefaultPESubItemBI : BusinessInterface, etier.business.common.BaseBI
	{
		string PESUBITEMID{get;set;}
		string PEITEMID{get;set;}
		string PELEVELID{get;set;}
		string PESUBITEMNAME{get;set;}
		string WEIGHTED{get;set;}
		string DESCRIPTION{get;set;}
	}

}
