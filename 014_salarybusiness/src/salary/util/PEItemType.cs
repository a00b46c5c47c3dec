/*
 * Names three performance item kinds; Types lists hard before soft, then calculated.
 */
namespace salary.util
{
	/// <summary>
	/// PEItemType 的摘要说明。
	/// </summary>
	public class PEItemType
	{
		public const string SOFTITEM="软考核项目";
		public const string HARDITEM="硬考核项目";
		public const string CALCULATEITEM="计算项目";
		public PEItemType()
		{			
		}
        public static readonly string[] Types = { HARDITEM, SOFTITEM, CALCULATEITEM };

	}
}
