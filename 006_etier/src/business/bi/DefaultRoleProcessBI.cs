namespace etier.business.bi
{
	/// <summary>
	/// DefaultRoleProcess 的摘要说明。
	/// </summary>
	public interface DefaultRoleProcessBI:BusinessInterface
	{
		//Properties Access Methods
		string ROLEPROCESSID
		{
			get;
			set;
		}
		/// <summary>
		/// Holds its own key plus ROLEID and PROCESSID, all as strings.
		/// </summary>
		string ROLEID
		{
			get;
			set;
		}
		string PROCESSID
		{
			get;
			set;
		}
	}
}
