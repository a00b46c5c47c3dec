using System.Data;

namespace attcommbi.bi
{
	/// <summary>
	/// 自定义的 BI：打卡记录：按最大日期查询要上传的打卡记录（实现见 attcommbi.bo.ExtendAttRecordBO）
	/// </summary>
	public interface ExtendAttRecordBI : att.business.bi.AttRecordBI
	{
		DataSet QueryAttRecordByMaxDate(string MaxDate);
	}
}
