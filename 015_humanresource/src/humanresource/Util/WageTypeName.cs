/*
 * Wage item kinds: payable, deductible, carried over from last month, and computed; WageType
 * offers only the first three.
 */
namespace HumanResource.Util
{
	public struct WageTypeName
	{   
		public const string SHOULDUTTER="应发";
		public const string SHOULDDETAIN="应扣";
		public const string INHERIT="继承上个月";
		public const string ACCOUNT="计算";
		public static string[] WageType = new string[]{SHOULDUTTER,SHOULDDETAIN,INHERIT};
	}
}
