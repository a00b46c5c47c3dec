/*
 * Extends DefaultFlowBI with a lookup by name that reports success as bool, and several
 * parameterless queries that return DataView results.
 */
using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Flow业务对象的接口定义
	/// </summary>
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
