/*
 * Link record tying one EMPLOYEEID to a change bill through ATTCHANGEBILLID.
 */
using etier.business;
using etier.business.common;

namespace att.business.bi
{
	/// <summary>
	/// 调班人员的字段
	/// </summary>
	public interface DefaultAttChangeEmployeeBI : BusinessInterface, BaseBI
	{
		string ATTCHANGEEMPLOYEEID { get; set; }
		string ATTCHANGEBILLID { get; set; }
		string EMPLOYEEID { get; set; }
	}
}
