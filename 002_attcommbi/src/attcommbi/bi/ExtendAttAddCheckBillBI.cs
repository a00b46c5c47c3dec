/*
 * Adds to AddCheckBillBI a query that returns, as a DataSet, the add-check bills selected by a
 * maximum-date string.
 */
using System.Data;

namespace attcommbi.bi
{
	/// <summary>
	/// 自定义的 BI：补签：按最大日期查询要上传的补签记录（实现见 attcommbi.bo.ExtendAttAddCheckBillBO）
	/// </summary>
	public interface ExtendAttAddCheckBillBI : att.business.bi.AddCheckBillBI
	{
		DataSet QueryAttAddCheckBillByMaxDate(string MaxDate);
	}
}
