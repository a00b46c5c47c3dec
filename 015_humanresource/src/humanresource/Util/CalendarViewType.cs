namespace HumanResource.Util
{
	
	public class CalendarViewType
	{
		/// <summary>
		/// 月视图
		/// </summary>
		public const string MONTHVIEW="月视图";

		/// <summary>
		/// 周视图
		/// </summary>
		public const string WEEKVIEW="周视图";
		
		/// <summary>
		/// 日视图
		/// </summary>
		public const string DAYVIEW="日视图";

		/// <summary>
		/// Types holds all three views, in the order month, week, day.
		/// </summary>
		public static readonly string[] Types=new string[] {MONTHVIEW,WEEKVIEW,DAYVIEW};
	}
}
