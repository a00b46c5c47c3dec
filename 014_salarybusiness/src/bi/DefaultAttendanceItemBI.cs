using etier.business;

namespace salary.business.bi 
{
	/// <summary>
	/// Interface for BusinessInterface named DefaultAttendanceItem.
	/// </summary>
	public interface DefaultAttendanceItemBI : BusinessInterface, etier.business.common.BaseBI
	{
		string ATTENDANCEITEMID{get;set;}
		string ITEMNAME{get;set;}
		/// <summary>
		/// The column name is kept as text, so it can be matched by name against one of the ATTnn
		/// slots on the attendance record.
		/// </summary>
		string COLUMNNAME{get;set;}
		string DESCRIPTION{get;set;}
	}

}
