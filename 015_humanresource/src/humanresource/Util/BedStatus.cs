/*
 * Two bed status labels; Types lists the occupied label first, then the application state.
 */
namespace HumanResource.Util
{
	/// <summary>
	/// 床位状态
	/// </summary>
	public class BedStatus
	{
		public const string AUDITED = "已占"; 
		public const string APPLYED = "申请状态"; 

		public static readonly string[] Types = {AUDITED,APPLYED};
	}
}
