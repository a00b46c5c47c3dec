/*
 * Married, single and other labels; the first two equal FastnessItem.Matrimony and Discoverture.
 */
namespace HumanResource.Util
{
	/// <summary>
	/// 婚姻状况分类
	/// </summary>
	public class MarriageTypes
	{
		public  const string MARRIED = "已婚"; 
		public  const string SINGLE = "未婚"; 
		public  const string OTHERS = "其它"; 
		public static readonly string[] Types = {MARRIED,SINGLE,OTHERS}; 
		}
}
