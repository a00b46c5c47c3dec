using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Parameter of a report module: the business interface that RModuleParamsBO implements.
	/// </summary>
	public interface RModuleParamsBI:DefaultRModuleParamsBI,BusinessInterface
	{
	}
}
