namespace etier.business.bi
{
	/// <summary>
	/// DefaultProvinceBI 的摘要说明。
	/// </summary>
	public interface DefaultProvinceBI:BusinessInterface
	{
		// Properties Access Methods
		string PROVINCEID
		{
			get;
			set;
		}
		/// <summary>
		/// Same two-field shape as DefaultCityBI, all as strings.
		/// </summary>
		string PROVINCENAME
		{
			get;
			set;
		}
	}
}
