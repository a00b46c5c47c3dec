/*
 * Declares a system record with English and Chinese names, a manager, and start and end dates held
 * as strings.
 */
using etier.business.common;

namespace etier.business.bi
{
	public interface DefaultSystemBI:BusinessInterface,BaseBI
	{
		string SYSTEMID
		{
			get;
			set;
		}
		string SYSTEMNAME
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
		string STARTDATE
		{
			get;
			set;
		}
		string ENDDATE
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
