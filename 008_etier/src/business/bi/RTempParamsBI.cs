using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Parameter of a report template: the business interface that RTempParamsBO implements.
	/// </summary>
	public interface RTempParamsBI:DefaultRTempParamsBI,BusinessInterface
	{
	}
}
