using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Activity of a flow that a role may take: the business interface that Role_activityBO implements.
	/// </summary>
	public interface Role_activityBI:DefaultRole_activityBI,BusinessInterface
	{
	}
}
