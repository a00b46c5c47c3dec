using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Software: the business interface that SoftBO implements.
	/// </summary>
	public interface SoftBI:DefaultSoftBI,BusinessInterface
	{
	}
}
