/*
 * Declares five string properties that DefaultDBUpdateBO maps to the columns of s_dbupdate.
 */
namespace etier.business.bi
{
	/// <summary>
	/// DefaultDBUpdateBI 的摘要说明。
	/// </summary>
	public interface DefaultDBUpdateBI:BusinessInterface
	{
		//Properties Access Methods
		string DBUPDATEID
		{
			get;
			set;
		}
		string VERSIONNO
		{
			get;
			set;
		}
		string DBUPDATENO
		{
			get;
			set;
		}
		string SQLSCRIPT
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
