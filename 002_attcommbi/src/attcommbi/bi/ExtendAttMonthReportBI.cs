using System.Data;

namespace attcommbi.bi
{
	/// <summary>
	/// 自定义的 BI：月报表：查询要上传的月报（实现见 attcommbi.bo.ExtendAttMonthReportBO）
	/// </summary>
	public interface ExtendAttMonthReportBI : att.business.bi.AttMonthReportBI
	{
		DataSet QueryAttMonthReport();
	}
}
