/*
 * Adds two condition-driven queries returning DataViews to the DefaultActivity_statusBI contract.
 */
using System.Data;

namespace etier.business.bi
{
	/// <summary>
	/// Activity_statusBI 的摘要说明。
	/// </summary>
	public interface Activity_statusBI:DefaultActivity_statusBI
	{
		DataView QueryStatusByCondition(string condition);
		DataView QueryActivityByCondition(string condition);

	}
}
