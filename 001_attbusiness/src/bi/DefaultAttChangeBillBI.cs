/*
 * Field contract of a shift-change bill header. Every value, including STATUS and AUDITOR, is
 * exposed as a string.
 */
using etier.business;
using etier.business.common;

namespace att.business.bi
{
	/// <summary>
	/// 调班单的字段
	/// </summary>
	public interface DefaultAttChangeBillBI : BusinessInterface, BaseBI
	{
		string ATTCHANGEBILLID { get; set; }
		string CHANGEBILLNO { get; set; }
		string CHANGETYPE { get; set; }
		string REASON { get; set; }
		string STATUS { get; set; }
		string AUDITOR { get; set; }
	}
}
