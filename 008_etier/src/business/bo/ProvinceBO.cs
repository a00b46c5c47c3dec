/*
 * Lists the current province's cities by matching cityid values that start with PROVINCEID, using
 * a LIKE prefix pattern.
 */
using System.Data;

using etier.db;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// ProvinceBO 的摘要说明。
	/// </summary>
	public class ProvinceBO:DefaultProvinceBO,ProvinceBI,BusinessInterface
	{
		//取得该省包含的城市
		public DataView GetCities()
		{
			DefaultCityBO bi = new DefaultCityBO();
			DataView dv = bi.QueryByCondition("cityid LIKE '" + SqlText.Escape(PROVINCEID) + "%'");
			return dv;
		}
	}
}
