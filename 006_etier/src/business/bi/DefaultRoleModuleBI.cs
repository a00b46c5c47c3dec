namespace etier.business.bi
{
	/// <summary>
	/// DefaultRoleModule 的摘要说明。
	/// </summary>
	public interface DefaultRoleModuleBI:BusinessInterface
	{
		//Properties Access Methods
		string ROLEMODULEID
		{
			get;
			set;
		}
		/// <summary>
		/// Holds its own key plus ROLEID and MODULEID, all as strings.
		/// </summary>
		string ROLEID
		{
			get;
			set;
		}
		string MODULEID
		{
			get;
			set;
		}
	}
}
