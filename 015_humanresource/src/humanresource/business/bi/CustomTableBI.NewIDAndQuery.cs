/*
 * Partial declaration that adds a settable NewID and a string-filtered DataView query to
 * CustomTableBI.
 */
using etier.business.common;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// CustomTableBI 的摘要说明。
	/// </summary>
	public partial interface CustomTableBI:BaseBI
	{
		string NewID{get;set;}

        DataView QueryByCondition(string strWhere);
	}
}
