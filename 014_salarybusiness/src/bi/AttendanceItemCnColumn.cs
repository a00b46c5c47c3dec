/*
 * Chinese labels for t_attendanceitem columns; DESCRIPTION is labeled as a formula, and COLUMNNAME
 * as the data column the item maps to.
 */
#pragma warning disable 1591
namespace salary.business.bi
{
	/// <summary>
	/// t_attendanceitem的中文字段名列表.
	/// </summary>
	public struct AttendanceItemCnColumn
	{
		public const string ATTENDANCEITEMID = "考勤项目编号";
		public const string ITEMNAME = "考勤项目名称";
		public const string COLUMNNAME = "对应的数据列";
		public const string DESCRIPTION = "公式";
		public static readonly string[] Columns = new string[] 
		{
		 ATTENDANCEITEMID
		,ITEMNAME
		,COLUMNNAME
		,DESCRIPTION};
	

	}
}
