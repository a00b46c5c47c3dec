using System.Data;

namespace attcommbi.bi
{
	/// <summary>
	/// 自定义的 BI：调班：查询要上传的调班记录（实现见 attcommbi.bo.ExtendAttChangeBillBO）
	/// </summary>
	public interface ExtendAttChangeBillBI : att.business.bi.AttChangeBillBI
	{
		DataSet QuerAttChangeBill();
	}
}
