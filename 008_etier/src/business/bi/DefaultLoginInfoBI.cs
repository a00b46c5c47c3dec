/*
 * Describes a login record as seven string fields and, in LoginInfoBI, the calls that update it,
 * end it and count active users.
 */
using etier.db;
using etier.util;
using etier.business.common;

namespace etier.business.bi
{
	public interface DefaultLoginInfoBI:BusinessInterface,BaseBI
	{
		string LOGININFOID
		{
			get;
			set;
		}
		string USERID
		{
			get;
			set;
		}
		string USERNAME
		{
			get;
			set;
		}
		string VERSIONNO
		{
			get;
			set;
		}
		/// <summary>
		/// Times are typed as string, so any date parsing or comparison falls to the implementer.
		/// </summary>
		string LOGINTIME
		{
			get;
			set;
		}
		string UPDATETIME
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

	public interface LoginInfoBI:DefaultLoginInfoBI,BusinessInterface
	{
		bool UpdateLoginInfo(string logininfoid, string versionno, string userid, string username);
		bool Logout(string logininfoid);
		int GetCurrentUserCount(string versionno);
	}
}
