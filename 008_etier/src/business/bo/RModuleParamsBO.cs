using etier.db;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// RModuleParamsBO 的摘要说明。
	/// </summary>
	public class RModuleParamsBO:DefaultRModuleParamsBO,RModuleParamsBI,BusinessInterface
	{
	}
}
