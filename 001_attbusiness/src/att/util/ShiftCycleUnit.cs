/*
 * Fixed labels for a shift's cycle unit (week, month, day), with AllUnits listing them in that
 * order.
 */
namespace att.util
{
	/// <summary>
	/// ShiftUnit 班次的循环单位
	/// </summary>
	public class ShiftCycleUnit
	{
		public const string	WEEK="周";
		public const string	MONTH="月";
		public const string	DAY="天";

		public static readonly string[] AllUnits=new string[] {WEEK,MONTH,DAY};
	}
}
