/*
 * Adds flow-based activity lookups and an action check to DefaultActivityBI.
 */
using System.Data;

namespace etier.business.bi
{
	/// <summary>
	/// ActivityBI 的摘要说明。
	/// </summary>
	public interface ActivityBI:DefaultActivityBI
	{
		bool RetrieveByName(string flowid,string activityname);
		DataView QueryByFlowID(string flowid);
		bool IsAction(string activityid);
	}
}
