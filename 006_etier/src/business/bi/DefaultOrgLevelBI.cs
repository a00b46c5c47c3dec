namespace etier.business.bi
{
	/// <summary>
	/// DefaultOrgLevelBI 的摘要说明。
	/// </summary>
	public interface DefaultOrgLevelBI:BusinessInterface
	{
		// Properties Access Methods
		string ORGLEVELID
		{
			get;
			set;
		}
		/// <summary>
		/// Fields match OrgLevelEnColumn, key first, all as strings.
		/// </summary>
		string ORGLEVELNAME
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
