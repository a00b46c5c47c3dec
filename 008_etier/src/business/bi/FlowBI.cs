/*
 * Adds to DefaultFlowBI lookup by flow name and DataView queries for a flow's activities, statuses
 * and files and for system or custom flows.
 */
using System.Data;
using etier.business.common;
using etier.db;
using etier.util;

namespace etier.business.bi
{
	public interface FlowBI:DefaultFlowBI,BusinessInterface
	{
		bool RetrieveByName(string flowname);
		DataView GetActivities();
		DataView GetStatuses();
		DataView GetFlow_Files();
		DataView QuerySystemFlows();
		DataView QueryCustomFlows();
	}
}
