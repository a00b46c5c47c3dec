namespace etier.business.bi
{
	/// <summary>
	/// DefaultCountyBI 的摘要说明。
	/// </summary>
	public interface DefaultCountyBI:BusinessInterface
	{
		// Properties Access Methods
		string COUNTYID
		{
			get;
			set;
		}
		/// <summary>
		/// Same two-field shape as DefaultCityBI and DefaultProvinceBI.
		/// </summary>
		string COUNTYNAME
		{
			get;
			set;
		}
	}
}
