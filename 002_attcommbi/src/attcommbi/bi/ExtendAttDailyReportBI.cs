using System.Data;

namespace attcommbi.bi
{
	/// <summary>
	/// 自定义的 BI：日报表：查询要上传的近两个月日报（实现见 attcommbi.bo.ExtendAttDailyReportBO）
	/// </summary>
	public interface ExtendAttDailyReportBI : att.business.bi.AttDailyReportBI
	{
		DataSet QueryAttDailyReport();
	}
}
