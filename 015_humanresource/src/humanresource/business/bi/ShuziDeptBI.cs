/*
 * Extends DefaultShuziDeptBI with one method that maps an etier id to another id string.
 */
using etier.business;

namespace humanresource.business.bi
{
	/// <summary>
	/// ShuziDeptBI 的摘要说明。
	/// </summary>
	public interface ShuziDeptBI : humanresource.business.bi.DefaultShuziDeptBI
	{
		string GetIDByEtierID(string etierid);
	}
}
