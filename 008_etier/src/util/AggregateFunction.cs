/*
 * Fixed Chinese labels for aggregate kinds; Types lists all four in a fixed order.
 */
namespace etier.util
{
	public struct AggregateFunction
	{
		public const string NONE = "无";
		public const string COUNT = "记录数";
		public const string SUM = "合计";
		public const string AVERAGE = "平均数";
		public static readonly string[] Types = {NONE, COUNT, SUM, AVERAGE};
	}
}
