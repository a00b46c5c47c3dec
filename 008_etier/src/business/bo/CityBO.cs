/*
 * Finds a city's counties by matching county ids that begin with the city id.
 */
namespace etier.business.bo{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.db;
	using System.Data;
	using etier.business.bi;
	using etier.business.util;
public class CityBO: DefaultCityBO, etier.business.bi.CityBI{
	public DataView GetCounties(){
		DefaultCountyBO countyBO=new DefaultCountyBO();
		// Prefix match: CITYID "3201" finds "320101". Only quotes and backslashes are escaped, so
		// % and _ keep their LIKE meaning, and a null CITYID gives LIKE '%', matching every
		// county.
		DataView countyDataView=countyBO.QueryByCondition("countyid LIKE '"+EscapeSqlValue(this.CITYID)+"%'");
		return countyDataView;
	}
	private static string EscapeSqlValue(string value){
		return (value==null)?null:value.Replace("\\","\\\\").Replace("'","''");
	}
}}
