/*
 * Extends DefaultWantProgramBI with a DataView query by where string and a method mapping text to
 * a key string.
 */
using etier.business;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// 求助
	/// </summary>
	public interface WantProgramBI : humanresource.business.bi.DefaultWantProgramBI
	{
		DataView GetWantprogramDataView(string strWhere);
		string GetQueryKeyString(string txtstring);
	}
}
