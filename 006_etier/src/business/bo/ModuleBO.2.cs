namespace etier.business.bo
{
	/// <summary>
	/// 模块管理BO
	/// </summary>
	public class ModuleBO : DefaultModuleBO
	{
	}
}
