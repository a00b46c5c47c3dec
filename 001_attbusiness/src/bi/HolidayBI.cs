/*
 * Names the holiday table's columns in two forms: lowercase field names for SQL and Chinese
 * captions for display. It also declares the HolidayBI business interface, which adds no members
 * beyond the one it extends.
 */
using etier.business;
using etier.db;

namespace att.business.bi
{
    public struct HolidayEnColumn
	{
		//节假日编号
		public const string HOLIDAYID = "holidayid";
		//节假日名称
		public const string HOLIDAYNAME = "holidayname";
		//开始时间
		public const string STARTTIME = "starttime";
		//结束时间
		public const string ENDTIME = "endtime";
		//假期类型
		public const string HOLIDAYTYPE = "holidaytype";
		//备注
		public const string DESCRIPTION = "description";

		/// <summary>
		/// The field names keep the same order as HolidayCnColumn.Columns, so each name and its
		/// caption share an index.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			HOLIDAYID
			,HOLIDAYNAME
			,STARTTIME
			,ENDTIME
			,HOLIDAYTYPE
			,DESCRIPTION
			};
	}

	public struct HolidayCnColumn
	{
		//节假日编号
		public const string HOLIDAYID = "节假日编号";
		//节假日名称
		public const string HOLIDAYNAME = "节假日名称";
		//开始时间
		public const string STARTTIME = "开始时间";
		//结束时间
		public const string ENDTIME = "结束时间";
		//假期类型
		public const string HOLIDAYTYPE = "假期类型";
		//备注
		public const string DESCRIPTION = "备注";

		public static readonly string[] Columns = new string[]
			{
			HOLIDAYID
			,HOLIDAYNAME
			,STARTTIME
			,ENDTIME
			,HOLIDAYTYPE
			,DESCRIPTION
			};
	}

	/// <summary>
	/// HolidayBI Interface：Holiday 对象的业务接口，即 DefaultHolidayBI 的全部成员。
	/// </summary>
	public interface HolidayBI : DefaultHolidayBI
	{
	}
}
