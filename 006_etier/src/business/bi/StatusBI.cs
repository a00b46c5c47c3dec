/*
 * Adds a lookup by name, scoped by flow id, that returns bool, and a DataView query by flow id.
 */
using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Status业务对象的接口定义
	/// </summary>
	public interface StatusBI:DefaultStatusBI,BusinessInterface
	{
		bool RetrieveByName(string flowid,string statusname);
		DataView QueryByFlowID(string flowid);
	}
}
