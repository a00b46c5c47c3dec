/*
 * Extends DefaultZKaEmployeeBI with a retrieve by x9 that returns a bool.
 */
using etier.business;

namespace humanresource.business.bi
{
	/// <summary>
	/// 员工金卡
	/// </summary>
	public interface ZKaEmployeeBI : humanresource.business.bi.DefaultZKaEmployeeBI
	{
		bool RetrieveByX9(string x9);
	}
}
