/*
 * Names the salary item kinds. SalaryItemBO compares against the calculated item's text, so that
 * text must not change.
 */
namespace salary.util
{
	/// <summary>
	/// SalaryItemType 的摘要说明。
	/// </summary>
	public class SalaryItemType
	{
		public const string BASICTYPE="基本项";
		public const string COPYLATEST="继承上月";
		public const string CALCULATIONTYPE="计算项";
		public static readonly string[] Types={BASICTYPE,COPYLATEST,CALCULATIONTYPE};
		public SalaryItemType()
		{
		}
	}
}
