using System.Data;

namespace etier.business.bi
{
	/// <summary>
	/// CityBI 的摘要说明。
	/// </summary>
	public interface CityBI:DefaultCityBI
	{
		/// <summary>
		/// Extends DefaultCityBI with a parameterless county query returning a DataView.
		/// </summary>
		DataView GetCounties();
	}
}
