/*
 * Declares a process record tied to a module through MODULEID, with name and description strings.
 */
using etier.business.common;

namespace etier.business.bi
{
	public interface DefaultProcessBI:BusinessInterface,BaseBI
	{
		string PROCESSID
		{
			get;
			set;
		}
		string MODULEID
		{
			get;
			set;
		}
		string PROCESSNAME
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
