namespace etier.business.bi
{
	/// <summary>
	/// DefaultStatusBI 的摘要说明。
	/// </summary>
	public interface DefaultStatusBI:BusinessInterface
	{
		//Properties Access Methods
		string STATUSID
		{
			get;
			set;
		}
		/// <summary>
		/// Fields match StatusEnColumn in order, all as strings.
		/// </summary>
		string FLOWID
		{
			get;
			set;
		}
		string STATUSNAME
		{
			get;
			set;
		}
		string DESCRIPTION
		{
			get;
			set;
		}
	}
}
