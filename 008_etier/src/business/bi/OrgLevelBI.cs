using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Organisation level: the business interface that OrgLevelBO implements.
	/// </summary>
	public interface OrgLevelBI:DefaultOrgLevelBI,BusinessInterface
	{
	}
}
