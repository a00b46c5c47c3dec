/*
 * Declares the string properties an attendance record exposes on top of the BusinessInterface and
 * BaseBI contracts. It holds no behaviour and needs no order of calls, since implementers supply
 * the storage. Every value is a string, including the month, the employee fields and the sixty
 * numbered slots, so any numeric work needs parsing by the caller first.
 */
using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultAttendance.
	/// </summary>
	public interface DefaultAttendanceBI : BusinessInterface, etier.business.common.BaseBI
	{
		string ATTENDANCEID{get;set;}
		string WORKMONTH{get;set;}
		string EMPLOYEEID{get;set;}
		string EMPLOYEENO{get;set;}
		/// <summary>
		/// ATT00 through ATT59 are sixty numbered slots with zero-padded two-digit suffixes. A name
		/// built from an index needs two digits, so index 5 becomes ATT05, and an index above 59
		/// has no property.
		/// </summary>
		string ATT00{get;set;}
		string ATT01{get;set;}
		string ATT02{get;set;}
		string ATT03{get;set;}
		string ATT04{get;set;}
		string ATT05{get;set;}
		string ATT06{get;set;}
		string ATT07{get;set;}
		string ATT08{get;set;}
		string ATT09{get;set;}
		string ATT10{get;set;}
		string ATT11{get;set;}
		string ATT12{get;set;}
		string ATT13{get;set;}
		string ATT14{get;set;}
		string ATT15{get;set;}
		string ATT16{get;set;}
		string ATT17{get;set;}
		string ATT18{get;set;}
		string ATT19{get;set;}
		string ATT20{get;set;}
		string ATT21{get;set;}
		string ATT22{get;set;}
		string ATT23{get;set;}
		string ATT24{get;set;}
		string ATT25{get;set;}
		string ATT26{get;set;}
		string ATT27{get;set;}
		string ATT28{get;set;}
		string ATT29{get;set;}
		string ATT30{get;set;}
		string ATT31{get;set;}
		string ATT32{get;set;}
		string ATT33{get;set;}
		string ATT34{get;set;}
		string ATT35{get;set;}
		string ATT36{get;set;}
		string ATT37{get;set;}
		string ATT38{get;set;}
		string ATT39{get;set;}
		string ATT40{get;set;}
		string ATT41{get;set;}
		string ATT42{get;set;}
		string ATT43{get;set;}
		string ATT44{get;set;}
		string ATT45{get;set;}
		string ATT46{get;set;}
		string ATT47{get;set;}
		string ATT48{get;set;}
		string ATT49{get;set;}
		string ATT50{get;set;}
		string ATT51{get;set;}
		string ATT52{get;set;}
		string ATT53{get;set;}
		string ATT54{get;set;}
		string ATT55{get;set;}
		string ATT56{get;set;}
		string ATT57{get;set;}
		string ATT58{get;set;}
		string ATT59{get;set;}
		string DESCRIPTION{get;set;}
	}

}
