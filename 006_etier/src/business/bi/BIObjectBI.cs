using System.Data;

namespace etier.business.bi
{
	/// <summary>
	/// BIObjectBI 的摘要说明。
	/// </summary>
	public interface BIObjectBI:DefaultBIObjectBI
	{
		/// <summary>
		/// Read-only view exposed in addition to the DefaultBIObjectBI members.
		/// </summary>
		DataView BIObjectDataView
		{
			get;
		}
	}
}
