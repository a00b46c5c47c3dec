/*
 * Declares a per-department prefix record over BusinessInterface and BaseBI. DIGIT and FIRSTNUMBER
 * are strings, not numbers, like every field here.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfDeptPrefixBI 的摘要说明。
	/// </summary>
	public interface DefaultDeptPrefixBI : BusinessInterface, BaseBI
	{
		string DEPTID
		{
			get;set;
		}

		string PREFIX
		{
			get;set;
		}

		string DIGIT
		{
			get;set;
		}

		string FIRSTNUMBER
		{
			get;set;
		}

		string REMARKS
		{
			get;set;
		}

	}
}
