namespace salary.business.bi
{
	/// <summary>
	/// BusinessInterface for AttendanceItem: 考勤项目
	/// </summary>
	public interface AttendanceItemBI : DefaultAttendanceItemBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
