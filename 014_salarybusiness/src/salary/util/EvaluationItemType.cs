/*
 * Names four evaluation item kinds. The basic and calculated labels have the same text as the
 * salary item kinds.
 */
namespace salary.util
{
	/// <summary>
	/// EvaluationItemType 的摘要说明。
	/// </summary>
	public class EvaluationItemType
	{		
		public const string BASICITEM="基本项";
		public const string CALCULATEITEM="计算项";
		public const string REWARDDETAIL="奖罚细则";
		public const string EVALUATIONSTANDARD="考核标准";
		public static readonly string [] Types={BASICITEM,CALCULATEITEM,REWARDDETAIL,EVALUATIONSTANDARD};

		public EvaluationItemType()
		{			
		}
	}
}
