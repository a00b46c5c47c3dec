using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Report module: the business interface that ReportModuleBO implements.
	/// </summary>
	public interface ReportModuleBI:DefaultReportModuleBI,BusinessInterface
	{
	}
}
