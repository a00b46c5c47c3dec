using etier.business;
using etier.business.common;
namespace humanresource.business.bi
{
	/// <summary>
	/// Marker interface for the attendance employee object; it adds nothing to
	/// DefaultEvtaTiaEmployeeBI.
	/// </summary>
	public interface EvtaTiaEmployeeBI : DefaultEvtaTiaEmployeeBI
	{
		
	}
}
