/*
 * StatItemBO adds no members of its own; all its behavior comes from DefaultStatItemBO.
 */
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// Description:   StatItemBO实现StatItemBI业务逻辑。
	/// </summary>
	public class StatItemBO:DefaultStatItemBO, BusinessInterface
	{
		public StatItemBO()
		{
		}
	}
}
