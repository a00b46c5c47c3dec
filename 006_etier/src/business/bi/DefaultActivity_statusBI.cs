namespace etier.business.bi
{
	/// <summary>
	/// DefaultActivity_statusBI 的摘要说明。
	/// </summary>
	public interface DefaultActivity_statusBI:BusinessInterface
	{
		//Properties Access Methods
		string ACTIVITY_STATUSID
		{
			get;
			set;
		}
		/// <summary>
		/// Fields match Activity_statusEnColumn and are all typed as strings.
		/// </summary>
		string ACTIVITYID
		{
			get;
			set;
		}
		string STATUSID
		{
			get;
			set;
		}
	}
}
