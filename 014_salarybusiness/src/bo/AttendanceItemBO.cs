using etier.business.common;
using salary.business.bi;

using etier.db;
using etier.business;

namespace salary.business.bo
{
	/// <summary>
	/// AttendanceItemBO 的摘要说明。
	/// </summary>
	public class AttendanceItemBO:DefaultAttendanceItemBO,AttendanceItemBI 
	{
	}
}
