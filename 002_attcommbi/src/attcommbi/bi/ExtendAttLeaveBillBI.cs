using System.Data;

namespace attcommbi.bi
{
	/// <summary>
	/// 自定义的 BI：请假：查询要上传的请假记录（实现见 attcommbi.bo.ExtendAttLeaveBillBO）
	/// </summary>
	public interface ExtendAttLeaveBillBI : att.business.bi.AttLeaveBillBI
	{
		DataSet QuerAttLeaveBill();
	}
}
