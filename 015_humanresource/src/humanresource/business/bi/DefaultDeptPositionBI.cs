/*
 * Declares a position within a department over BusinessInterface and BaseBI. ESTABLISHMENT,
 * SHOWALARM and AUTORECRUIT are strings too, so any count or flag must be parsed by
 * implementations or callers.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfDeptPositionBI 的摘要说明。
	/// </summary>
	public interface DefaultDeptPositionBI : BusinessInterface, BaseBI
	{
		string DEPTPOSITIONID
		{
			get;set;
		}

		string DEPTID
		{
			get;set;
		}

		string POSITIONNAME
		{
			get;set;
		}

		string DESCRIPTION
		{
			get;set;
		}

		string DOCUMENTID
		{
			get;set;
		}

		string ESTABLISHMENT
		{
			get;set;
		}

		string SHOWALARM
		{
			get;set;
		}

		string AUTORECRUIT
		{
			get;set;
		}

	}
}
