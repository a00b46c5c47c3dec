/*
 * Declares a department record over BusinessInterface and BaseBI, where PARENTDEPTID can hold
 * another department's DEPTID. All fields are strings.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfHRDeptBI 的摘要说明。
	/// </summary>
	public interface DefaultHRDeptBI : BusinessInterface, BaseBI
	{
		string DEPTID
		{
			get;set;
		}

		string DEPTNO
		{
			get;set;
		}

		string DEPTNAME
		{
			get;set;
		}

		string PARENTDEPTID
		{
			get;set;
		}

		string REMARK
		{
			get;set;
		}

	}
}
