namespace etier.business.bi
{
	/// <summary>
	/// DefaultCityBI 的摘要说明。
	/// </summary>
	public interface DefaultCityBI:BusinessInterface
	{
		// Properties Access Methods
		string CITYID
		{
			get;
			set;
		}
		/// <summary>
		/// Fields match CityEnColumn; both are strings.
		/// </summary>
		string CITYNAME
		{
			get;
			set;
		}
	}
}
