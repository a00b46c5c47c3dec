/*
 * Adds nothing to DefaultColumnStatusBO beyond declaring the BI interfaces and BusinessInterface.
 */
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// Description:  ColumnStatusBO实现ColumnStatusBI业务逻辑.
	/// </summary>
	public class ColumnStatusBO:DefaultColumnStatusBO, etier.business.bi.ColumnStatusBI, etier.business.bi.DefaultColumnStatusBI, BusinessInterface
	{
		public ColumnStatusBO()
		{
		}
	}
}
