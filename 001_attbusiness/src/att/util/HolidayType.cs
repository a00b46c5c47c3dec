namespace att.util
{
	/// <summary>
	/// HolidayType 
	/// </summary>
	public class HolidayType
	{
		/// <summary>
		/// 节假日
		/// </summary>
		public const string	HOLIDAY = "节假日";
		/// <summary>
		/// WEEKDAY stands for the weekly rest day, not a working day.
		/// </summary>
		public const string	WEEKDAY = "周休日";

		/// <summary>
		/// These are the two holiday kinds offered in the list.
		/// </summary>
		public static readonly string[] AllTypes = new string[]{HOLIDAY, WEEKDAY};
	}
}
