/*
 * Adds no members to DefaultAdjustPriceBO; exists to implement AdjustPriceBI.
 */
using salary.business.bi;

namespace salary.business.bo
{
	/// <summary>
	/// 调价
	/// </summary>
	public class AdjustPriceBO : DefaultAdjustPriceBO, AdjustPriceBI
	{
		public AdjustPriceBO()
		{
		}
	}
}
