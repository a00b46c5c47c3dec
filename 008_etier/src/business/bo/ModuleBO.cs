using etier.db;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// Summary description for moduleBO.
	/// </summary>
	public class ModuleBO:DefaultModuleBO,ModuleBI,BusinessInterface
	{
	}
}
