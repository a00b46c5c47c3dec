/*
 * ProvinceBO adds no members of its own; all its behavior comes from DefaultProvinceBO.
 */
using etier.business.bi;

namespace etier.business.bo
{
	public class ProvinceBO:DefaultProvinceBO, BusinessInterface
	{
		public ProvinceBO()
		{
		}
	}
}
