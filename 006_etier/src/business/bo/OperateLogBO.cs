/*
 * OperateLogBO adds no members and, like ParentDeptsBO, does not list BusinessInterface.
 */
namespace etier.business.bo
{
	public class OperateLogBO:DefaultOperateLogBO
	{
		public OperateLogBO()
		{
		}
	}
}
