/*
 * Joins DefaultFlowObjectBI, BusinessInterface and etier.flow.IFlow, so an implementer also
 * carries IFlow's events and status properties, plus key lookup and log queries.
 */
using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// FlowObject业务对象的接口定义
	/// </summary>
	public interface FlowObjectBI:DefaultFlowObjectBI,BusinessInterface,etier.flow.IFlow
	{
		bool RetrieveByFlowObjectKey(string flowid,string flowobjectkey);

		DataView GetFlowLog();

		DataView GetFlowObject_Files();

		bool DeleteFlowLog();
	}
}
