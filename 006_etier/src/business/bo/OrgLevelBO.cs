/*
 * OrgLevelBO adds no members of its own; all its behavior comes from DefaultOrgLevelBO.
 */
using etier.business.bi;

namespace etier.business.bo
{
	public class OrgLevelBO:DefaultOrgLevelBO, BusinessInterface
	{
		public OrgLevelBO()
		{
		}
	}
}
