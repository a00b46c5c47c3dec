/*
 * Declares a module record: string fields for its id, parent id, two names, URL, ordering value
 * and description, plus the FireBusinessError event from BaseBI.
 */
using etier.business.common;

namespace etier.business.bi
{
	public interface DefaultModuleBI:BusinessInterface,BaseBI
	{
		string MODULEID
		{
			get;
			set;
		}
		string PARENTMODULEID
		{
			get;
			set;
		}
		string ENMODULENAME
		{
			get;
			set;
		}
		string MODULENAME
		{
			get;
			set;
		}
		string URL
		{
			get;
			set;
		}
		string ORDERCOLUMN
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
