namespace etier.business.bi
{
	/// <summary>
	/// DefaultFlowBI 的摘要说明。
	/// </summary>
	public interface DefaultFlowBI:BusinessInterface
	{
		//Properties Access Methods
		string FLOWID
		{
			get;
			set;
		}
		string FLOWNAME
		{
			get;
			set;
		}
		string DESCRIPTION
		{
			get;
			set;
		}
		/// <summary>
		/// FLOWTYPE is a string, like every other field here.
		/// </summary>
		string FLOWTYPE
		{
			get;
			set;
		}
	}
}
