/*
 * Adds to DefaultFlowlogBI a query and a delete, both keyed by the same flow id and flow object id
 * pair.
 */
using System.Data;
using System.Web.Security;

using etier.business.common;
using etier.business.bi;
using etier.db;
using etier.util;

namespace etier.business.bi
{
	public interface FlowlogBI:DefaultFlowlogBI,BusinessInterface
	{
		DataView QueryFlowLog(string flowid, string flowobjectid);
		bool DeleteBy(string flowid, string flowobjectid);
	}
}
