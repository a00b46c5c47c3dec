/*
 * ModuleBO adds no members of its own; all its behavior comes from DefaultModuleBO.
 */
using etier.business.bi;

namespace etier.business.bo
{
	public class ModuleBO:DefaultModuleBO, BusinessInterface
	{
		public ModuleBO()
		{
		}
	}
}
