using System.Xml.Serialization;
using etier.business;
using etier.business.common;

namespace att.business.bi
{
	/// <summary>
	/// AttRawRecordBI 的摘要说明。
	/// </summary>
	public interface AttRawRecordBI : DefaultAttRawRecordBI, BusinessInterface, BaseBI
	{
	}
}
