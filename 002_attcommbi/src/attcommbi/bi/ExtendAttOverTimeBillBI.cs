using System.Data;

namespace attcommbi.bi
{
	/// <summary>
	/// 自定义的 BI：加班：查询要上传的加班记录（实现见 attcommbi.bo.ExtendAttOverTimeBillBO）
	/// </summary>
	public interface ExtendAttOverTimeBillBI : att.business.bi.AttOvertimeBillBI
	{
		DataSet QuerAttOverTimeBill();
	}
}
