/*
 * FlowObjectBO adds no members of its own; all its behavior comes from DefaultFlowObjectBO.
 */
using etier.business.bi;

namespace etier.business.bo
{
	public class FlowObjectBO:DefaultFlowObjectBO, BusinessInterface
	{
		public FlowObjectBO()
		{
		}
	}
}
