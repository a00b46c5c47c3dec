using etier.business;
using etier.business.common;
using humanresource.vo;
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
