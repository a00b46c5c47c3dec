/*
 * Adds no members to DefaultAccount_deptBO; exists to implement Account_deptBI.
 */
using salary.business.bi;

namespace salary.business.bo
{
	/// <summary>
	/// 帐套所用部门
	/// </summary>
	public class Account_deptBO : DefaultAccount_deptBO, Account_deptBI
	{
		public Account_deptBO()
		{
		}
	}
}
