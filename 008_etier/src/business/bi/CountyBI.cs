using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// County: the business interface that CountyBO implements.
	/// </summary>
	public interface CountyBI:DefaultCountyBI,BusinessInterface
	{
	}
}
