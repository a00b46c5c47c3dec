/*
 * Declares a report module record: id, report module name, module name and description, all
 * strings.
 */
using etier.business.common;

namespace etier.business.bi
{
	public interface DefaultReportModuleBI:BusinessInterface,BaseBI
	{
		string REPORTMODULEID
		{
			get;
			set;
		}
		string REPORTMODULENAME
		{
			get;
			set;
		}
		string MODULENAME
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
