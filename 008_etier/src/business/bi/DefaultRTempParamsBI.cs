/*
 * Declares a report template parameter with the same fields as DefaultRModuleParamsBI plus
 * DEFAULTVALUE, linked to its template by REPORTTEMPLATEID.
 */
using etier.business.common;

namespace etier.business.bi
{
	public interface DefaultRTempParamsBI:BusinessInterface,BaseBI
	{
		string RTEMPPARAMSID
		{
			get;
			set;
		}
		string REPORTTEMPLATEID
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
		string DEFAULTVALUE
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
