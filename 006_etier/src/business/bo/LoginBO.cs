/*
 * Checks user credentials against u_user and reads permission codes for the logged-in role. Login
 * fills Username, Userid and RoleID from the matching row. ChangePassword uses Userid and the
 * Access methods use RoleID, so they give meaningful results only after Login or after those
 * properties are set. Each query puts quote-escaped values into a template through
 * StringBuilder.Replace.
 */
using System;
using System.Text;
using etier.db;

namespace etier.business.bo
{
	public class LoginBO:etier.business.bi.LoginBI
	{
		private string userid;

		private string username;
		public string Username{
			get{
				return username;
			}
			set
			{
				username=value;
			}
		}
		private string roleid;

		public string RoleID{
			get{
				return roleid;
			}
			set{
				roleid=value;
			}
		}
		public LoginBO()
		{
		}

		private static string SqlQuote(string value)
		{
			if(value == null) return null;
			return value.Replace("'","''");
		}

		/// <summary>
        /// 根据原密码修改为新的密码
        /// </summary>
        /// <param name="strOrgPassword">原密码</param>
        /// <param name="strNewPassword">新密码</param>
		public virtual void ChangePassword(string strOrgPassword,string strNewPassword)
		{	
			
			//先检测原密码是否正确
			StringBuilder sb = new StringBuilder(
				"select * from u_user where userid='{0}' and password='{1}'");
			// The old password is checked for the current Userid first; if no row matches, a
			// BusinessException is thrown and nothing is changed.
			sb.Replace("{0}",SqlQuote(Userid));
			sb.Replace("{1}",SqlQuote(strOrgPassword));

			object[] rvs = DBAccessFactory.GetDBAccess().QueryOneRecord(sb.ToString());
			if(rvs == null) 
				throw new BusinessException("原密码输入错误！");
			else
			{
				//修改密码
				sb = new StringBuilder(
					"update u_user set [password]='{0}' where userid='{1}'");
				sb.Replace("{0}",SqlQuote(strNewPassword));
				sb.Replace("{1}",SqlQuote(Userid));

				DBAccessFactory.GetDBAccess().ExecNonQuery(sb.ToString());
				return;
			}
		}

		public virtual bool Login(string strUserid,string strPassword)
		{
			// The first argument is matched against the username column, not userid. An empty name
			// or password returns false without a query.
			if(strUserid != null && strUserid.Length != 0 && strPassword.Length != 0)
			{
				StringBuilder sb = new StringBuilder(
					"select roleid,userid,username from u_user where username='{0}' and password='{1}'");
				sb.Replace("{0}",SqlQuote(strUserid));
				sb.Replace("{1}",SqlQuote(strPassword));

				object[] rvs = DBAccessFactory.GetDBAccess().QueryOneRecord(sb.ToString());
				if(rvs == null || rvs.Length == 0) return false;

				// Columns come back as roleid, userid, username, so index 2 is the name and index
				// 0 the role.
				Username=(string)rvs[2];
				Userid = (string)rvs[1];
				RoleID = (string)rvs[0];

				return true;
			}else 
				return false;
		}

		public virtual string Userid{
			get{
				return userid;
			}
			set{
				userid=value;
			}
		}
		public virtual int AccessModule(string strModule)
		{
			// Returns 0 for an empty module id, -1 when the role has no row for the module, and
			// otherwise the stored operatetype as an integer.
			if(strModule == null || strModule.Length == 0) return 0;
			StringBuilder sb = new StringBuilder(
				"select operatetype from u_operate where roleid='{0}' and moduleid='{1}'");
			sb.Replace("{0}",SqlQuote(roleid));
			sb.Replace("{1}",SqlQuote(strModule));
			object[] rvs = DBAccessFactory.GetDBAccess().QueryOneRecord(sb.ToString());
			if(rvs == null || rvs.Length == 0) return -1;
			return int.Parse(rvs[0].ToString());
		}
		public virtual int AccessProcess(string strProcess)
		{
			// Same scheme as AccessModule, reading controltype from u_process.
			if(strProcess == null || strProcess.Length == 0) return 0;
			StringBuilder sb = new StringBuilder(
				"select controltype from u_process where roleid='{0}' and processid='{1}'");
			sb.Replace("{0}",SqlQuote(roleid));
			sb.Replace("{1}",SqlQuote(strProcess));
			object[] rvs = DBAccessFactory.GetDBAccess().QueryOneRecord(sb.ToString());
			if(rvs == null || rvs.Length == 0) return -1;
			return int.Parse(rvs[0].ToString());

		}

	}
}
