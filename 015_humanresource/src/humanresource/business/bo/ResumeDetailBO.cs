/*
 * Adds no members of its own; inherits DefaultResumeDetailBO and implements ResumeDetailBI.
 */
namespace humanresource.business.bo
{
	using System.Data.SqlClient;
	using humanresource.business.bi;

	/// <summary> 简历详细 </summary>
	public class ResumeDetailBO:DefaultResumeDetailBO, ResumeDetailBI
	{
		public ResumeDetailBO()
		{
		}
		
	}
}
