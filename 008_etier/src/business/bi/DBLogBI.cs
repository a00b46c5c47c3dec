using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Database change log: the business interface that DBLogBO implements.
	/// </summary>
	public interface DBLogBI:DefaultDBLogBI,BusinessInterface
	{
	}
}
