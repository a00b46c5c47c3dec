/*
 * Declares a column-status record; the index and width are strings like every other property here,
 * on top of BusinessInterface.
 */
namespace etier.business.bi
{
	/// <summary>
	/// DefaultColumnStatusBI 的摘要说明。
	/// </summary>
	public interface DefaultColumnStatusBI:BusinessInterface
	{
		//Properties Access Methods
		string COLUMNSTATUSID
		{
			get;
			set;
		}
		string TABLENAME
		{
			get;
			set;
		}
		string USERID
		{
			get;
			set;
		}
		string COLUMNINDEX
		{
			get;
			set;
		}
		string COLUMNSTATUS
		{
			get;
			set;
		}
		string COLUMNWIDTH
		{
			get;
			set;
		}
	}
}
