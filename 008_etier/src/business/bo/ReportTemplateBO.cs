using etier.db;
using etier.business.bi;
using etier.business.common;


namespace etier.business.bo
{
	/// <summary>
	/// ReportTemplateBO 的摘要说明。
	/// </summary>
	public class ReportTemplateBO:DefaultReportTemplateBO,ReportTemplateBI,BusinessInterface
	{
	}
}
