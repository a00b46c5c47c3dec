/*
 * Declares a software record with string id, name and description.
 */
using etier.business.common;

namespace etier.business.bi
{
	public interface DefaultSoftBI:BusinessInterface,BaseBI
	{
		string SOFTID
		{
			get;
			set;
		}
		string SOFTNAME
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
