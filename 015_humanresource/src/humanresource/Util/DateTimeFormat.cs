namespace HumanResource.Util
{
	public class DateTimeFormat
	{
		public const string DATEFORMAT = "yyyy-MM-dd";
		public const string TIMEFORMAT = "hh:mm:ss";
		public const string DATETIMEFORMAT = "yyyy-MM-dd hh:mm:ss";
		public DateTimeFormat()
		{

		}
	}
}
