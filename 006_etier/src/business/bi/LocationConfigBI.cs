/*
 * Declares a location record with four read-write string properties. Parameterless Retrieve,
 * Update and Delete each report bool, and three queries return DataView. Unlike most interfaces
 * here, it does not extend BusinessInterface.
 */
using System.Data;

namespace etier.business.bi
{
	/// <summary>
	/// LocationConfig业务对象的接口定义
	/// </summary>
	public interface LocationConfigBI
	{
		string LocationCode{get;set;}
		string ProvinceName{set; get;}
		string CityName{set; get;}
		string CountyName{set; get;}

		bool Retrieve();
		bool Update();
		bool Delete();

		DataView GetLocationsByProvinceCode(string strProvinceCode);
		DataView GetLocationsByCityCode(string strCityCode);
		DataView GetAllLocations();
	}

	/// <summary>
	/// String constants naming the location columns; each value is Chinese header text.
	/// </summary>
	public struct LocationColumn
	{
		public const string CODE="区域码";
		public const string PROVINCENAME="省名称";
		public const string CITYNAME="城市名称";
		public const string COUNTYNAME="县名称";
	}
}
