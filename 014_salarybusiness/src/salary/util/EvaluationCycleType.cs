/*
 * Names the evaluation cycles: monthly, yearly, quarterly and irregular. Types keeps that order,
 * with yearly before quarterly.
 */
namespace salary.util
{
	/// <summary>
	/// EvaluationCycleType 的摘要说明。
	/// </summary>
	public class EvaluationCycleType
	{
		public const string MONTHLY="月度考核";
		public const string YEARLY="年度考核";
		public const string SEASONLY="季度考核";
		public const string OTHER="不定期考核";

		public static readonly string[] Types={MONTHLY,YEARLY,SEASONLY,OTHER};
		public EvaluationCycleType()
		{			
		}
	}
}
