/*
 * KindBO adds no members of its own; all its behavior comes from DefaultKindBO.
 */
using etier.business.bi;

namespace etier.business.bo
{
	public class KindBO:DefaultKindBO, BusinessInterface
	{
		public KindBO()
		{
		}
	}
}
