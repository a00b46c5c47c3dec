/*
 * Declares an activity record's five string properties on top of the shared BusinessInterface
 * operations.
 */
namespace etier.business.bi
{
	/// <summary>
	/// DefaultActivityBI 的摘要说明。
	/// </summary>
	public interface DefaultActivityBI:BusinessInterface
	{
		//Properties Access Methods
		string ACTIVITYID
		{
			get;
			set;
		}
		string FLOWID
		{
			get;
			set;
		}
		string ACTIVITYNAME
		{
			get;
			set;
		}
		string DESCRIPTION
		{
			get;
			set;
		}
		string ISACTION
		{
			get;
			set;
		}
	}
}
