/*
 * Adds to AttFingerPrintBI a DataSet query for the fingerprints that do not belong to the given
 * employee-number string.
 */
using System.Data;

namespace attcommbi.bi
{
	/// <summary>
	/// 自定义的 BI：指纹：查询不在指定工号中的指纹（实现见 attcommbi.bo.ExtendAttFingerPrintBO）
	/// </summary>
	public interface ExtendAttFingerPrintBI : att.business.bi.AttFingerPrintBI
	{
		DataSet QuerAttFingerPrintNotIn(string strEmployeeNo);
	}
}
