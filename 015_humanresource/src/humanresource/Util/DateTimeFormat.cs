/*
 * Custom DateTime format strings with a 24-hour clock, so 2:05 PM renders as 14:05:00.
 */
namespace HumanResource.Util
{
	public class DateTimeFormat
	{
		public const string DATEFORMAT = "yyyy-MM-dd";
		public const string TIMEFORMAT = "HH:mm:ss";
		public const string DATETIMEFORMAT = "yyyy-MM-dd HH:mm:ss";
		public DateTimeFormat()
		{

		}
	}
}
