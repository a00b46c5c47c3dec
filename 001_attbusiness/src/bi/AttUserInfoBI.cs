/*
 * Device user interface that, beyond the inherited fields, can load a record by enrollno.
 */
using etier.business;
using etier.business.common;
using System.Xml.Serialization;

namespace att.business.bi
{
	/// <summary>
	/// AttUserInfoBI 的摘要说明。
	/// </summary>
	public interface AttUserInfoBI : DefaultAttUserInfoBI, BusinessInterface, BaseBI
	{
		bool RetrieveByEnrollno(string enrollno);
	}
}
