/*
 * Reasons for leaving: resignation, two kinds of dismissal, severance, and a contract not renewed;
 * Types lists all five in declaration order.
 */
namespace HumanResource.Util
{
	/// <summary>
		/// 员工离职类型
	/// </summary>
	public class LeaveType
	{
		public  const string SELFLEAVE = "辞职"; 
		public  const string RETIRE = "辞退"; 
		public  const string TRANSFER = "资遣"; 
		public  const string DISMISS = "解雇"; 
		public  const string CONTRACTSTOP = "合同到期不续签";
		public static readonly string[] Types = {SELFLEAVE,RETIRE,TRANSFER,DISMISS,CONTRACTSTOP}; 
	}
}
