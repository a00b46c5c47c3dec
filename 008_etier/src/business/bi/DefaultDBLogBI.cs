/*
 * Declares one database change-log entry as string properties, and the log time is also held as a
 * string.
 */
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Database change log record.
	/// </summary>
	public interface DefaultDBLogBI:BusinessInterface,BaseBI
	{
		string DBLOGID
		{
			get;
			set;
		}
		string LOGTIME
		{
			get;
			set;
		}
		string USERNAME
		{
			get;
			set;
		}
		string OPERATETYPE
		{
			get;
			set;
		}
		string TABLENAME
		{
			get;
			set;
		}
		string KEYVALUE
		{
			get;
			set;
		}
	}
}
