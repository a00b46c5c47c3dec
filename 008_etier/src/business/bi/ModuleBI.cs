using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Module: the business interface that ModuleBO implements.
	/// </summary>
	public interface ModuleBI:DefaultModuleBI,BusinessInterface
	{
	}
}
