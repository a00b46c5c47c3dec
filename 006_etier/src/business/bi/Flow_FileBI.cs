/*
 * Adds to DefaultFlow_FileBI a single query that takes a flow id and returns a DataView.
 */
using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Flow_File业务对象的接口定义
	/// </summary>
	public interface Flow_FileBI:DefaultFlow_FileBI,BusinessInterface
	{
		DataView QueryByFlowID(string flowid);
	}
}
