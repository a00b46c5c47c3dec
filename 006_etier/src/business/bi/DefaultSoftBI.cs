namespace etier.business.bi
{
	/// <summary>
	/// DefaultSoftBI 的摘要说明。
	/// </summary>
	public interface DefaultSoftBI:BusinessInterface
	{
		// Properties Access Methods
		string SOFTID
		{
			get;
			set;
		}
		/// <summary>
		/// Fields match SoftEnColumn in order, all as strings.
		/// </summary>
		string SOFTNAME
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
