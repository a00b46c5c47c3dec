/*
 * Describes a named system parameter and SystemParamBI, which reads a value by name as a string
 * and writes one back, returning a bool.
 */
using etier.business.common;
using etier.db;
using etier.util;

namespace etier.business.bi
{
	public interface DefaultSystemParamBI:BusinessInterface,BaseBI
	{
		string PARAMID
		{
			get;
			set;
		}
		string PARAMNAME
		{
			get;
			set;
		}
		string PARAMVALUE
		{
			get;
			set;
		}
		string DESCRIPTION
		{
			get;
			set;
		}
	}

	public interface SystemParamBI:DefaultSystemParamBI,BusinessInterface
	{		
		string QueryValueByName(string strParamName);
	    bool UpdateValue(string strParamName, string strValue);
	}
}
