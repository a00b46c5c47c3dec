/*
 * Adds a DataView property and a lookup by object name to DefaultDBObjectBI.
 */
using System.Data;

namespace etier.business.bi
{
	/// <summary>
	/// DBObjectBI 的摘要说明。
	/// </summary>
	public interface DBObjectBI:DefaultDBObjectBI
	{
		DataView DBObjectDataView
		{
			get;
		}
		bool RetrieveByDbobjectname(string dbobjectname);

	}
}
