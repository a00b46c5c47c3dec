using System.Xml.Serialization;
using etier.business;
using etier.business.common;

namespace att.business.bi
{
	/// <summary>
	/// AttLeaveTypeBI 的摘要说明。
	/// </summary>
	public interface AttLeaveTypeBI : DefaultAttLeaveTypeBI, BusinessInterface, BaseBI
	{
	}
}
