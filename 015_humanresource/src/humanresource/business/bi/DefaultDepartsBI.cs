/*
 * Declares a department record over BusinessInterface and BaseBI with read-write strings. Its
 * names use underscores, such as DEPART_ID and EMP_PREFIX, unlike DefaultHRDeptBI.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfDepartsBI 的摘要说明。
	/// </summary>
	public interface DefaultDepartsBI : BusinessInterface, BaseBI
	{
		string DEPART_ID
		{
			get;set;
		}

		string INSIDE_ID
		{
			get;set;
		}

		string GROUP_ID
		{
			get;set;
		}

		string DEPART_NAME
		{
			get;set;
		}

		string PRINCIPAL
		{
			get;set;
		}

		string EMP_PREFIX
		{
			get;set;
		}

	}
}
