/*
 * Describes a province as an id and a name, and ProvinceBI adds GetCities, which takes no argument
 * and returns a DataView.
 */
using System.Data;
using etier.util;
using etier.business.common;
using etier.db;

namespace etier.business.bi
{
	public interface DefaultProvinceBI:BusinessInterface,BaseBI
	{
		string PROVINCEID
		{
			get;
			set;
		}
		string PROVINCENAME
		{
			get;
			set;
		}
	}

	public interface ProvinceBI:DefaultProvinceBI,BusinessInterface
	{	
		DataView GetCities();
	}
}
