/*
 * Declares a module of a system, linked by SYSTEMID, with names, description, manager, and build
 * and change dates held as strings.
 */
using etier.business.common;

namespace etier.business.bi
{
	public interface DefaultSystemModuleBI:BusinessInterface,BaseBI
	{
		string MODULEID
		{
			get;
			set;
		}
		string SYSTEMID
		{
			get;
			set;
		}
		string MODULENAME
		{
			get;
			set;
		}
		string CHINESENAME
		{
			get;
			set;
		}
		string DESCRIPTION
		{
			get;
			set;
		}
		string BUILDDATE
		{
			get;
			set;
		}
		string CHANGEDATE
		{
			get;
			set;
		}
		string MANAGER
		{
			get;
			set;
		}
	}
}
