/*
 * Marriage and birth record logic: lists one employee's records and deletes that employee's
 * certificate-expiry reminders for a user. Both methods build single-quoted conditions with quotes
 * doubled.
 */
namespace humanresource.business.bo
{
	using System;
	using System.Data;

	public class MarryBO : DefaultMarryBO, humanresource.business.bi.MarryBI
	{
		private static string EscapeSqlValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		#region 此员工的结婚，生育备注
		/// <summary>
		/// 此人的员工编号
		/// </summary>
		/// <param name="Employeeid"></param>
		/// <returns></returns>
		public DataView QueryByEmployeeID(string Employeeid)
		{
			try
			{
				// An empty id is reported and yields null rather than listing every record.
				if(Employeeid==null||Employeeid.Length==0)
				{
					this.ProcessException("返回婚育信息编号失败", "员工编号不能为空");
					return null;
				}
				string strWhere="employeeid='"+EscapeSqlValue(Employeeid)+"'";
				return this.QueryByCondition(strWhere);
			}
			catch(Exception ex)
			{
				this.ProcessException("返回婚育信息编号失败",ex.Message);
				return null;
			}
			
		}

		#endregion

		#region 取消该员工的结婚提醒
		/// <summary>
		/// 删除提醒表中该员工对应此用户的婚育证到期提醒
		/// </summary>
		/// <param name="userid"></param>
		/// <returns></returns>
		public bool CancelMarryAlter(string userid)
		{
			// The employee comes from this object's EMPLOYEEID, not from a parameter, so it must
			// be set or loaded first.
			if(EMPLOYEEID!=null&&EMPLOYEEID.Length>0)
			{
				try
				{

					// A null userid concatenates as empty, giving userid=''. The method returns
					// true whenever the delete runs, even if no row matched.
					string strWhere="remindertype='"+"婚育证到期提醒"+"' AND associatedid='"+EscapeSqlValue(EMPLOYEEID)+"' AND userid='"+EscapeSqlValue(userid)+"'";
					string strSql="DELETE FROM t_reminder WHERE "+strWhere;
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					return true;
				}
				catch(Exception ex)
				{
					this.ProcessException("取消提醒失败",ex.Message);
					return false;
				}
			}
			else
			{
				this.ProcessException("取消提醒失败","员工编号不能为空！");
				return false;
			}
		}
		#endregion
	}
}
