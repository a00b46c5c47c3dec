using etier.db;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// ReportModuleBO 的摘要说明。
	/// </summary>
	public class ReportModuleBO:DefaultReportModuleBO,ReportModuleBI,BusinessInterface
	{
	}
}
