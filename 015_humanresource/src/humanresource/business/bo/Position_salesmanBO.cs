/*
 * Links salesmen to positions: insertion refuses duplicates, one query turns a position into its
 * employees, and another builds an employee filter for a user. The user lookup state lives in a
 * field that RetrieveByUserID reloads on each call.
 */
using System;
using System.Data;
using humanresource.business;

namespace humanresource.business.bo
{
	public class Position_salesmanBO : DefaultPosition_salesmanBO, humanresource.business.bi.Position_salesmanBI
	{
		private static string EscapeSqlValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// 这个职位已经有了该员工的销售员关系，就不能建立第二个关系了
		/// </summary>
		/// <returns></returns>
		public override bool Insert()
		{
			// Both ids are required, and a second link with the same position and employee is
			// refused after counting existing rows.
			if(DEPTPOSITIONID!=null&&DEPTPOSITIONID.Length>0&&EMPLOYEEID!=null&&EMPLOYEEID.Length>0)
			{
				string strWhere="deptpositionid='"+EscapeSqlValue(DEPTPOSITIONID)+"' and employeeid='"+EscapeSqlValue(EMPLOYEEID)+"'";
				if(this.GetCountByCondition(strWhere)==0)
				{
					return base.Insert ();
				}
				else
				{
					ProcessException("插入失败","此记录已经存在！");
				}
			}
			else
			{
				ProcessException("插入失败","职位和员工信息不能为空！");
			}
			return false;
		}

		#region 该职位对应的销售员
		public DataView QueryEmployeesByPosition(string deptpositionid)
		{
			humanresource.business.bi.EmployeeBI emp = ABusinessFactory.BusinessFactory.EmployeeBI;
			DataView dv = this.QueryByCondition("deptpositionid='"+EscapeSqlValue(deptpositionid)+"'");
			if(dv!=null&&dv.Count>0)
			{
				string strEmployeeid="";
				// Builds a quoted, comma-separated id list such as 'E1','E2', trims the trailing
				// comma and queries employees with IN; a position with no links gives null.
				for(int i=0;i<dv.Count;i++)
				{
					strEmployeeid+="'"+dv[i]["employeeid"].ToString()+"',";
				}
				if(strEmployeeid.Length>0)
				{
					strEmployeeid=strEmployeeid.Remove(strEmployeeid.Length-1,1);
					return emp.QueryByCondition("employeeid in ("+strEmployeeid+")");
				}
			}
			return null;
		}
		#endregion

		#region 返回帐户的部门授权编码
		/// <summary>
		/// Created with each instance and reused; every RetrieveByUserID call replaces the user
		/// loaded into it.
		/// </summary>
		humanresource.business.bi.UserInfoBI _userinfobi=ABusinessFactory.BusinessFactory.CreateUserInfoBI();
		/// <summary>
		/// 通过Userid查找
		/// </summary>
		/// <param name="userid"></param>
		/// <returns>返回职位和该职位相关的员工，加上该帐户自己，以便于同一个销售员管理</returns>
		public string GetEmployeeConditionByUserid(string userid)
		{
			if(_userinfobi.RetrieveByUserID(userid))
			{
				//加入自己
				string strDeptCondition="employeeid='"+((humanresource.business.bi.DefaultUserInfoBI)_userinfobi).EMPLOYEEID+"'";
				
				// The result is the user's own employee plus every employee linked to the same
				// position, joined by or with no surrounding parentheses. Example: user E1 on a
				// position linking E2 and E3 gives employeeid='E1' or employeeid='E2' or
				// employeeid='E3'.
				DataView dvChangeDept=this.QueryByCondition("deptpositionid='"+((humanresource.business.bi.DefaultUserInfoBI)_userinfobi).DEPTPOSITIONID+"'");
				if(dvChangeDept!=null&&dvChangeDept.Count>0)
				{
					//加入下属员工（同一职位）
					for(int i=0;i<dvChangeDept.Count;i++)
					{
						strDeptCondition=strDeptCondition +" or employeeid='"+dvChangeDept[i]["employeeid"]+"'" ;
					}
				}
				return strDeptCondition;
			}
			// An unknown user gets 1=2, a condition that matches no row.
			return "1=2";
		}

		#endregion
	}
}
