/*
 * Wage item labels and the item count; WageItems holds four labels, while WageItemCount is a
 * separate fixed 60.
 */
namespace HumanResource.Util
{
	public struct WageItemName
	{   
		public const string BASEWAGE="基本工资";
		public const string JOBWAGE="职务工资";
		public const string PIECEWAGE="计件工资";

		public const string REMINDER = "奖罚";
		//工资项目个数
		public const int WageItemCount=60;
		
		public static readonly string[] WageItems = new string[]{BASEWAGE,JOBWAGE,PIECEWAGE,REMINDER};
	}
}
