/*
 * Holds three recruiting labels as const strings: idle, hired and online recruiting.
 */
using System.Data.SqlClient;

namespace HumanResource.Util
{
	/// <summary>
	///  招聘参数
	/// </summary>
	public struct RecruitParams
	{
		public const string FREESTATE		= "闲置中";	
		public const string INSTATE			= "已录用";		
		public const string INTELNETREC     = "网络招聘";		
	}
}
