/*
 * Adds DataView queries by kind name or kind id, two parameterless queries, and a read-only
 * TypeDataView property.
 */
using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Type业务对象的接口定义
	/// </summary>
	public interface TypeBI:DefaultTypeBI,BusinessInterface
	{
		DataView QueryParentTypes();
		DataView QueryByKindName(string strKindName);
		DataView QueryByKindID(string strKindID);
		DataView QuerySubTypes();
		DataView TypeDataView { get;}
	}
}
