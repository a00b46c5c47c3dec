using System.Xml.Serialization;
using etier.business;
using etier.business.common;

namespace att.business.bi
{
	/// <summary>
	/// AttFingerPrintBI 的摘要说明。
	/// </summary>
	public interface AttFingerPrintBI : DefaultAttFingerPrintBI, BusinessInterface, BaseBI
	{
	}
}
