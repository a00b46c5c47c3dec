using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Subsystem: the business interface that SystemBO implements.
	/// </summary>
	public interface SystemBI:DefaultSystemBI,BusinessInterface
	{
	}
}
