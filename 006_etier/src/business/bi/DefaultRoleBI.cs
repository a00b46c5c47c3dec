namespace etier.business.bi
{
	/// <summary>
	/// DefaultRoleBI 的摘要说明。
	/// </summary>
	public interface DefaultRoleBI:BusinessInterface
	{
		//Properties Access Method
		string ROLEID
		{
			get;
			set;
		}
		/// <summary>
		/// Fields match RoleEnColumn in order, all as strings.
		/// </summary>
		string ROLENAME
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
