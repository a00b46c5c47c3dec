namespace etier.business.bi
{
	/// <summary>
	/// DefaultRole_activityBI 的摘要说明。
	/// </summary>
	public interface DefaultRole_activityBI:BusinessInterface
	{

		//Properties Access Methods
		string ROLE_ACTIVITYID
		{
			get;
			set;
		}
		/// <summary>
		/// Holds its own key plus ROLEID and ACTIVITYID, all as strings.
		/// </summary>
		string ROLEID
		{
			get;
			set;
		}
		string ACTIVITYID
		{
			get;
			set;
		}
	}
}
