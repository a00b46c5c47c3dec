/*
 * Declares login, password change and access checks for a user whose id, name and role are
 * settable strings; the access checks return an int, not a bool.
 */
using etier.db;
using etier.util;
using etier.util.security;
using System.Windows.Forms;

namespace etier.business.bi
{
	public interface LoginBI
	{
		bool Login(string strUsername, string strPassword);
		string Userid
		{
			get;
			set;
		}

		string Username
		{
			get;
			set;
		}		
		void ChangePassword(string strOrgPassword, string strNewPassword);
		int AccessModule(string strModule);		
		int AccessProcess(string strProcess);
		string RoleID
		{
			get;
			set;
		}
	}
}
