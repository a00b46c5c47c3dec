/*
 * Column names of t_attendanceitem; Columns keeps the same order as
 * AttendanceItemCnColumn.Columns, so each index pairs a column name with its Chinese label.
 */
#pragma warning disable 1591
namespace salary.business.bi
{
	/// <summary>
	/// t_attendanceitem的英文字段名列表.
	/// </summary>
	public struct AttendanceItemEnColumn
	{
		public const string ATTENDANCEITEMID = "attendanceitemid";
		public const string ITEMNAME = "itemname";
		public const string COLUMNNAME = "columnname";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[] 
		{
		 ATTENDANCEITEMID
		,ITEMNAME
		,COLUMNNAME
		,DESCRIPTION};
	

	}
}
