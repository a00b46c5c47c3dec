/*
 * Adds to DefaultKindBI two parameterless DataView queries and a lookup by kind name that returns
 * bool.
 */
using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Kind业务对象的接口定义
	/// </summary>
	public interface KindBI:DefaultKindBI,BusinessInterface
	{
		DataView QuerySubKinds();
		DataView QueryTypes();
		bool RetrieveByKindName(string strKindname);
	}
}
