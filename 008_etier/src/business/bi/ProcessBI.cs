using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Process (operation) of a module: the business interface that ProcessBO implements.
	/// </summary>
	public interface ProcessBI:DefaultProcessBI,BusinessInterface
	{
	}
}
