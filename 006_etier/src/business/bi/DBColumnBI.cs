/*
 * Adds queries for database column records by object id or object name.
 */
using System.Data;

namespace etier.business.bi
{
	/// <summary>
	/// DBColumnBI 的摘要说明。
	/// </summary>
	public interface DBColumnBI:DefaultDBColumnBI
	{
		DataView QueryByDBObjectid(string dbobjectid);
		DataView QueryByDBObjectname(string dbobjectname);
	}
}
