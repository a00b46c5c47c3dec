using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Report template: the business interface that ReportTemplateBO implements.
	/// </summary>
	public interface ReportTemplateBI:DefaultReportTemplateBI,BusinessInterface
	{
	}
}
