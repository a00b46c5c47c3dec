using System.Xml.Serialization;
using etier.business;
using etier.business.common;

namespace att.business.bi
{
	/// <summary>
	/// ChargeRecordBI 的摘要说明。
	/// </summary>
	public interface ChargeRecordBI : DefaultChargeRecordBI, BusinessInterface, BaseBI
	{
	}
}
