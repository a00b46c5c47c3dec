/*
 * Department access rules keyed by dept position, where each privilege row pairs a deptpositionid
 * with a deptid. The user-based methods first load the user into a shared UserInfoBI field, then
 * use its employee and position. The condition builders return SQL fragments that list the allowed
 * departments.
 */
namespace humanresource.business.bo
{
	using System;
	using System.Data;

	public class PrivilegeBO : DefaultPrivilegeBO, humanresource.business.bi.PrivilegeBI
	{
		/// <summary>
		/// Both helpers are created with each instance; RetrieveByUserID loads into _userinfobo, so
		/// each call replaces the previous user.
		/// </summary>
		humanresource.business.bi.UserInfoBI _userinfobo=ABusinessFactory.BusinessFactory.CreateUserInfoBI();
		humanresource.business.bi.EmployeeBI _employeebi=ABusinessFactory.BusinessFactory.EmployeeBI;

		private static string EscapeSqlValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		public bool CanAccessByUserid(string userid,string deptid)
		{
			// Access is granted when the user is not found or has no employee; only users tied to
			// an employee are checked against their position.
			if(_userinfobo.RetrieveByUserID(userid))
			{ 
				if (((humanresource.business.bi.DefaultUserInfoBI)_userinfobo).EMPLOYEEID==null||((humanresource.business.bi.DefaultUserInfoBI)_userinfobo).EMPLOYEEID.Length==0)
				{
					return true;
				}
				return this.CanAccessByDeptpositionid(((humanresource.business.bi.DefaultUserInfoBI)_userinfobo).DEPTPOSITIONID,deptid);
			}
				return true;
		}
		public DataView QueryDeptByUserID(string userid)
		{
			// Returns null when the user is unknown or has no position, and otherwise that
			// position's privilege rows.
			if(_userinfobo.RetrieveByUserID(userid))
			{
				if(((humanresource.business.bi.DefaultUserInfoBI)_userinfobo).DEPTPOSITIONID!=null&&((humanresource.business.bi.DefaultUserInfoBI)_userinfobo).DEPTPOSITIONID.Length>0)
				{
					DataView dv=this.QueryByCondition("deptpositionid='"+((humanresource.business.bi.DefaultUserInfoBI)_userinfobo).DEPTPOSITIONID+"'" );
					
					return dv;
				}
			}
			return null;
		}

		#region 只能兼容一层，如果组织结构有名称修改，本方法需要修改
		public string GetDeptConditionByUserID(string userid)
		{
			// Builds (deptid='D1' or deptid='D2'): each row adds a clause ending in ' or ', and
			// the last four characters are removed before the closing parenthesis.
			string strDeptCondition="(" ;
			if(_userinfobo.RetrieveByUserID(userid))
			{

				DataView dv=this.QueryByCondition("deptpositionid='"+((humanresource.business.bi.DefaultUserInfoBI)_userinfobo).DEPTPOSITIONID+"'");
				if(dv!=null&&dv.Count>0)
				{
					for(int i=0;i<dv.Count;i++)
					{
						strDeptCondition=strDeptCondition +"deptid='"+dv[i]["deptid"]+"' or " ;
					}
					strDeptCondition=strDeptCondition.Remove(strDeptCondition.Length-4,4)+")";
					return strDeptCondition;
				}
			}
			// With no user or no privilege rows the method returns 1=1, which places no
			// restriction.
			return "1=1";
		}

		/// <summary>
		/// 通过员工编号找相应的部门条件
		/// </summary>
		/// <param name="employeeid"></param>
		/// <returns></returns>
		public string GetDeptConditionByEmployeeID(string employeeid)
		{

			string strDeptCondition="(" ;
			// Works like the user-based builder, but the position comes from the employee record.
			string strDeptPositionID=this._employeebi.GetDeptPositionIDByEmployeeID(employeeid);
			if(strDeptPositionID!=null&&strDeptPositionID.Length>0)
			{

				DataView dv=this.QueryByCondition("deptpositionid='"+strDeptPositionID+"'");
				if(dv!=null&&dv.Count>0)
				{
					for(int i=0;i<dv.Count;i++)
					{
						strDeptCondition=strDeptCondition +"deptid='"+dv[i]["deptid"]+"' or " ;
					}
					strDeptCondition=strDeptCondition.Remove(strDeptCondition.Length-4,4)+")";
					return strDeptCondition;
				}
			}
			return "1=1";
		}
		#endregion			

		/// <summary>
		/// 能否访问的判断方法，可以被很多类调用
		/// </summary>
		/// <param name="deptpositionid"></param>
		/// <param name="deptid"></param>
		/// <returns></returns>
		public bool CanAccessByDeptpositionid(string deptpositionid,string deptid)
		{
			// A missing position denies access; otherwise access needs at least one row pairing
			// that position with the department.
			if(deptpositionid==null||deptpositionid.Length==0)
			{
				return false;
			}
			else
			{
				string strWhere="deptid='"+EscapeSqlValue(deptid)+"' and deptpositionid='"+EscapeSqlValue(deptpositionid)+"'";
				if(this.GetCountByCondition(strWhere)>0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}	
	}
}
