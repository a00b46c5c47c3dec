/*
 * Lists a province's cities by treating the province ID as the start of city IDs.
 */
using System.Data;

namespace etier.business.bo
{
	/// <summary>
	/// 省BO
	/// </summary>
	public class ProvinceBO : DefaultProvinceBO
	{
			#region 省份和城市管理方法
		/// <summary>
		/// 检索省份包含的城市
		/// </summary>
		/// <returns>数据集</returns>
		public DataView GetCities()
		{
			DefaultCityBO bo=new DefaultCityBO();
			// Example: PROVINCEID 32 matches city IDs 3201 and 3202 but not 3302.
			DataView dv=bo.QueryByCondition("cityid LIKE '"+SqlText.Escape(this.PROVINCEID)+"%'");
			return dv;
		}
		#endregion
	}
}
