/*
 * GetCounties lists counties whose countyid starts with this city's CITYID, using a LIKE prefix
 * such as '0101%'.
 */
using System.Data;
using etier.business.bi;

namespace etier.business.bo
{
	public class CityBO:DefaultCityBO, etier.business.bi.CityBI, etier.business.bi.DefaultCityBI, BusinessInterface
	{
		public DataView GetCounties()
		{
			DefaultCountyBO countyBO = new DefaultCountyBO();
			DataView dvTemp = countyBO.QueryByCondition( "countyid LIKE '" + SqlString.Escape(this.CITYID) + "%'" );
			return dvTemp;
		}

		public CityBO()
		{
		}
	}
}
