using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Role: the business interface that RoleBO implements.
	/// </summary>
	public interface RoleBI:DefaultRoleBI,BusinessInterface
	{
	}
}
