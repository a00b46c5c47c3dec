/*
 * ParentDeptsBO adds no members and, like OperateLogBO, does not list BusinessInterface.
 */
using etier.business.bi;

namespace etier.business.bo
{
	public class ParentDeptsBO:DefaultParentDeptsBO
	{
		public ParentDeptsBO()
		{
		}
	}
}
