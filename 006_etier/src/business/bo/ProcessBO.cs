/*
 * ProcessBO adds no members of its own; all its behavior comes from DefaultProcessBO.
 */
using etier.business.bi;

namespace etier.business.bo
{
	public class ProcessBO:DefaultProcessBO, BusinessInterface
	{
		public ProcessBO()
		{
		}
	}
}
