/*
 * Declares a flow-log record with the seven FlowlogEnColumn names as string properties plus an
 * extra DESCRIPTION.
 */
namespace etier.business.bi
{
	/// <summary>
	/// DefaultFlowlogBI 的摘要说明。
	/// </summary>
	public interface DefaultFlowlogBI:BusinessInterface
	{
		//Properties Access Methods
		string FLOWLOGID
		{
			get;
			set;
		}
		string FLOWID
		{
			get;
			set;
		}
		string USERID
		{
			get;
			set;
		}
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
		string ACTIVITYDATE
		{
			get;
			set;
		}
		string FLOWOBJECTID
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
