/*
 * Tracks login sessions. UpdateLoginInfo refreshes or creates a record, Logout resets its update
 * time, and GetCurrentUserCount counts recently refreshed records for one version. All three share
 * a number built from the database server's clock out of year, month, day, hour and minute, so the
 * comparisons use server time.
 */
using System;

using etier.util.system;
using etier.db;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// Summary description for LoginInfoBO.
	/// </summary>
	public class LoginInfoBO:DefaultLoginInfoBO,LoginInfoBI,BusinessInterface
	{
		public bool UpdateLoginInfo(string logininfoid,string versionno,string userid, string username)
		{

			this.IDValue = logininfoid;
			if(logininfoid != null && this.Retrieve())
			{
				// A version mismatch returns false without updating the record.
				if(this.VERSIONNO == versionno)
				{
					
					// Each date part is added after multiplying the running value by 100, so two
					// consecutive minutes within the same hour give values that differ by 1.
					object[] obj = DBAccessFactory.GetDBAccess().QueryOneRecord("select datepart(yy,getdate()),datepart(m,getdate()),datepart(d,getdate()),datepart(hh,getdate()),datepart(mi,getdate())");
					long updatetime = 1981;
					for(int i = 0;i<obj.Length;i++)
					{
						updatetime = updatetime*100+int.Parse(obj[i].ToString());
					}
					this.UPDATETIME = updatetime.ToString();
					return this.Update();
				}
				else
				{
					return false;
				}
			}
			else
			{

				//在当前的数据记录中没有找到该logininfoid则插入一条新的记录，当用户注销的时候根据logininfoid来更新该记录。
				//同时记录登陆者登陆的版本信息以及登陆的时间。
				//若在该注册信息已经存在则直接更新UPDATETIME，


				object[] obj = DBAccessFactory.GetDBAccess().QueryOneRecord("select datepart(yy,getdate()),datepart(m,getdate()),datepart(d,getdate()),datepart(hh,getdate()),datepart(mi,getdate())");
				long updatetime = 1981;
				for(int i = 0;i<obj.Length;i++)
				{
					updatetime = updatetime*100+int.Parse(obj[i].ToString());
				}


				this.UPDATETIME = updatetime.ToString();
				// LOGINTIME comes from this process's own clock in local long formats, unlike
				// UPDATETIME, which comes from the database.
				this.LOGINTIME = System.DateTime.Now.ToLongDateString()+" "+System.DateTime.Now.ToLongTimeString();
				this.VERSIONNO = versionno;
				this.USERID = userid;
				this.USERNAME = username;
				return this.Insert();
			}
		}

		public bool Logout(string logininfoid)
		{
			this.IDValue = logininfoid;
			if(logininfoid != null)
			{
				// Zero falls outside the window that GetCurrentUserCount checks, so a logged-out
				// record is no longer counted.
				this.UPDATETIME = "0";
				return this.Update();
			}
			else
			{
				return false;
			}
		}



		public int GetCurrentUserCount(string versionno)
		{
			//返回当前的用户数
			object[] obj = DBAccessFactory.GetDBAccess().QueryOneRecord("select datepart(yy,getdate()),datepart(m,getdate()),datepart(d,getdate()),datepart(hh,getdate()),datepart(mi,getdate())");
			long updatetime = 1981;
			for(int i = 0;i<obj.Length;i++)
			{
				updatetime = updatetime*100+int.Parse(obj[i].ToString());
			}
			// Counts records for this version whose UPDATETIME is the current value or one less.
			// For example, a current value ending 1007 matches values ending 1007 and 1006.
			return this.GetCountByCondition("updatetime<='"+updatetime+"' and updatetime>'"+(updatetime-2)+"' and versionno='"+SqlText.Escape(versionno)+"'");
		}

	}
}
