/*
 * Adds to DefaultFlowObject_FileBI a DataView query by flow object id.
 */
using System.Data;
using etier.db;
using etier.util;
using etier.business.common;

namespace etier.business.bi
{
	public interface FlowObject_FileBI:DefaultFlowObject_FileBI,BusinessInterface
	{
		DataView QueryByFlowObjectID(string flowobjectid);
	}
}
