/*
 * Declares a parameter of a report module: name, display name, data type and description, linked
 * to the module by REPORTMODULEID.
 */
using etier.business.common;

namespace etier.business.bi
{
	public interface DefaultRModuleParamsBI:BusinessInterface,BaseBI
	{
		string RMODULEPARAMSID
		{
			get;
			set;
		}
		string REPORTMODULEID
		{
			get;
			set;
		}
		string PARAMNAME
		{
			get;
			set;
		}
		string DISPLAYNAME
		{
			get;
			set;
		}
		string DATATYPE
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
}
