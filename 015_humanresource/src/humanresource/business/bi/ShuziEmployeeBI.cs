/*
 * Extends DefaultShuziEmployeeBI with a retrieve by memo that reports success as a bool.
 */
using humanresource.business;

namespace humanresource.business.bi
{
	/// <summary>
	/// ShuziEmployeeBI 的摘要说明。
	/// </summary>
	public interface ShuziEmployeeBI : humanresource.business.bi.DefaultShuziEmployeeBI
	{
		bool RetrieveByMemo(string memo);
	}
}
