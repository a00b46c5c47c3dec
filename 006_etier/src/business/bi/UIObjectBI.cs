/*
 * Adds a read-only UIObjectDataView property to the inherited UIObject properties.
 */
using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// UIObject业务对象的接口定义
	/// </summary>
	public interface UIObjectBI:DefaultUIObjectBI,BusinessInterface
	{
		DataView UIObjectDataView{get;}
	}
}
