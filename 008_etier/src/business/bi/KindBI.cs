using System.Data;
using System.Web.Security;

using etier.business.common;
using etier.business.bi;
using etier.db;
using etier.util;

namespace etier.business.bi
{
	/// <summary>
	/// Category of types, with sub-kinds and their types.
	/// </summary>
	public interface KindBI:DefaultKindBI,BusinessInterface
	{
		DataView QuerySubKinds();

		DataView QueryTypes();

		bool RetrieveByKindName(string strKindname);
	}
}
