/*
 * Adds to DefaultFlowObject_FileBI one query that takes an object id string and returns a
 * DataView.
 */
using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// FlowObject_File业务对象的接口定义
	/// </summary>
	public interface FlowObject_FileBI:DefaultFlowObject_FileBI,BusinessInterface
	{
		DataView QueryByFlowObjectID(string flowobjectid);
	}
}
