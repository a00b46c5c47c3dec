/*
 * Declares a flow-object record; its STATUS and DESCRIPTION properties differ from
 * FlowobjectEnColumn's ATTR columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// DefaultFlowObject 的摘要说明。
	/// </summary>
	public interface DefaultFlowObjectBI:BusinessInterface
	{
		//Properties Access Methods
		string FLOWOBJECTID
		{
			get;
			set;
		}
		string FLOWID
		{
			get;
			set;
		}
		string FLOWOBJECTKEY
		{
			get;
			set;
		}
		string STATUS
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
