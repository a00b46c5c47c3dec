/*
 * Transfer kinds; Types covers only promotion, demotion, post change and confirmation, leaving out
 * DISMISS and RECOVER.
 */
namespace HumanResource.Util
{
	/// <summary>
	/// 异动类型类
	/// </summary>
	public class TransferType
	{
		public  const string MOVEUP = "晋升"; 
		public  const string MOVEDOWN = "降级"; 
		public  const string CHANGE = "转岗"; 
		public  const string ENDTRYOUT = "转正"; 
		public  const string DISMISS = "离职"; 
		public  const string RECOVER = "复职"; 
		 public static readonly string[] Types = {MOVEUP,MOVEDOWN,CHANGE,ENDTRYOUT}; 
	}
}
