/*
 * Defines labels for statistic functions: NUMBERFUNCTIONS holds average and sum, and
 * OTHERFUNCTIONS holds only the record count.
 */
namespace etier.business.util
{
	/// <summary>
	/// StatFunctions 统计函数
	/// </summary>
	public class StatFunctions
	{
		public const string COUNT="记录数";
		public const string AVERAGE="平均值";
		public const string SUM="求和";
		public static readonly string[] OTHERFUNCTIONS=new string[]
		{				
            COUNT
		};
		public static readonly string[] NUMBERFUNCTIONS=new string[]
		{				
            AVERAGE,SUM
		};
	}
}
