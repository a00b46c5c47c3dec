/*
 * Adds access by parameter name: a query that returns the value as a string, and an update that
 * reports bool.
 */
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// SystemParam业务对象的接口定义
	/// </summary>
	public interface SystemParamBI:DefaultSystemParamBI,BusinessInterface
	{
		string QueryValueByName(string strParamName);
		bool UpdateValue(string strParamName,string strValue);
	}
}
