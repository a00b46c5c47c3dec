/*
 * Adds a single parameterless DataView query to DefaultProvinceBI.
 */
using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Province业务对象的接口定义
	/// </summary>
	public interface ProvinceBI:DefaultProvinceBI,BusinessInterface
	{
		DataView GetCities();
	}
}
