/*
 * Declares a user's stored change-reminder query as read-write string properties, among them its
 * SQL text, class type and column name; ChangeRemindBI adds the lookup by user.
 */
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Change reminder query of a user record.
	/// </summary>
	public interface DefaultChangeRemindBI:BusinessInterface,BaseBI
	{
		string CHANGEREMINDID
		{
			get;
			set;
		}
		string USERID
		{
			get;
			set;
		}
		string QUERYNAME
		{
			get;
			set;
		}
		string PERIODNAME
		{
			get;
			set;
		}
		string QUERYSQL
		{
			get;
			set;
		}
		string CLASSTYPE
		{
			get;
			set;
		}
		string COLUMNNAME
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
