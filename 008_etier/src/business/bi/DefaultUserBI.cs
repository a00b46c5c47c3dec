/*
 * Describes a user record whose role, status and PASSWORD are string properties, and UserBI, which
 * adds SetPwdEncrypted returning a bool.
 */
using System.Web.Security;

using etier.business.common;
using etier.business.bi;
using etier.db;
using etier.util;
using etier.util.security;

namespace etier.business.bi
{
	public interface DefaultUserBI:BusinessInterface,BaseBI
	{
		string USERID
		{
			get;
			set;
		}
		string ROLEID
		{
			get;
			set;
		}
		string USERNAME
		{
			get;
			set;
		}
		string PASSWORD
		{
			get;
			set;
		}
		string USERSTATUS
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

	public interface UserBI:DefaultUserBI,BusinessInterface
	{
		//SetPwdEncrypted
		bool SetPwdEncrypted();
	}
}
