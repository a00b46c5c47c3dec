using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// Summary description for CountyBO.
	/// </summary>
	public class CountyBO:DefaultCountyBO, etier.business.bi.CountyBI, etier.business.bi.DefaultCountyBI, BusinessInterface
	{
		/// <summary>
		/// Empty constructor. All behaviour comes from DefaultCountyBO.
		/// </summary>
		public CountyBO()
		{
		}

	}
}
