/*
 * Adds to DefaultFlowlogBI one DataView query filtered by both a flow id and an object id.
 */
using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Flowlog业务对象的接口定义
	/// </summary>
	public interface FlowlogBI:DefaultFlowlogBI,BusinessInterface
	{
		DataView QueryFlowLog(string flowid,string flowobjectid);
	}
}
