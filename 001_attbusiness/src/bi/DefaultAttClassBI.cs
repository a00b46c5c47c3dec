/*
 * Field contract of an attendance time slot: CHECKINTIME and CHECKOUTTIME, the STARTCHECKIN to
 * ENDCHECKOUT bounds, LATEIGNORE, LEAVEIGNORE, NEEDCHECKIN and NEEDCHECKOUT. All are typed as
 * strings, so any parsing into times or numbers happens in implementing code.
 */
using etier.business;
using etier.business.common;

namespace att.business.bi
{
	/// <summary>
	/// 考勤时段的字段
	/// </summary>
	public interface DefaultAttClassBI : BusinessInterface, BaseBI
	{
		string ATTCLASSID { get; set; }
		string ATTCLASSNAME { get; set; }
		string CHECKINTIME { get; set; }
		string CHECKOUTTIME { get; set; }
		string STARTCHECKIN { get; set; }
		string ENDCHECKIN { get; set; }
		string STARTCHECKOUT { get; set; }
		string ENDCHECKOUT { get; set; }
		string DISPLAYCOLOR { get; set; }
		string LATEIGNORE { get; set; }
		string LEAVEIGNORE { get; set; }
		string NEEDCHECKIN { get; set; }
		string NEEDCHECKOUT { get; set; }
		string COUNTDAY { get; set; }
		string COUNTMINUTE { get; set; }
		string DESCRIPTION { get; set; }
	}
}
