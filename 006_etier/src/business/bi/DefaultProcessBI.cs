namespace etier.business.bi
{
	/// <summary>
	/// DefaultProcessBI 的摘要说明。
	/// </summary>
	public interface DefaultProcessBI:BusinessInterface
	{
		//Properties Access Methods
		string PROCESSID
		{
			get;
			set;
		}
		/// <summary>
		/// Fields match ProcessEnColumn in order, all as strings.
		/// </summary>
		string MODULEID
		{
			get;
			set;
		}
		string PROCESSNAME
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
