/*
 * Joins a flow object record with IFlow, so an implementer must also supply IFlow's events,
 * properties and Fire methods; it adds flow log and file access.
 */
using System.Data;
using etier.flow;
using etier.db;
using etier.util;
using etier.business.common;


namespace etier.business.bi
{
	public interface FlowObjectBI:DefaultFlowObjectBI,BusinessInterface,BaseBI,IFlow
	{		
		bool RetrieveByFlowObjectKey(string flowid, string flowobjectkey);		
		DataView GetFlowLog();
		DataView GetFlowObject_Files();
		bool DeleteFlowLog();
	}
}
