using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Module of a subsystem: the business interface that SystemModuleBO implements.
	/// </summary>
	public interface SystemModuleBI:DefaultSystemModuleBI,BusinessInterface
	{
		DataView QueryBySystemID(string systemid);
	}
}
