/*
 * Adds a read-only DataView property to DefaultQueryNodeBI and BusinessInterface.
 */
using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// QueryNode业务对象的接口定义
	/// </summary>
	public interface QueryNodeBI:DefaultQueryNodeBI,BusinessInterface
	{
		DataView QueryNodeDataView{get;}
	}
}
