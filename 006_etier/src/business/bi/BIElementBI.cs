using System.Data;

namespace etier.business.bi
{
	/// <summary>
	/// BIElementBI 的摘要说明。
	/// </summary>
	public interface BIElementBI:DefaultBIElementBI
	{
		/// <summary>
		/// Extends DefaultBIElementBI with a query taking a biobjectid string.
		/// </summary>
		DataView QueryByBIObjectID(string biobjectid);
	}
}
