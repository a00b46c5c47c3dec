/*
 * Business object for user information rows. It links a login user to an employee and a department
 * position. Queries join the user table to add username, and lookups by employee, position or user
 * ID build quoted conditions on that query. RetrieveByUserID loads one row into this object and
 * prefers the employee's current department position over the stored one. GetEmployeeNameByUserID
 * builds on that lookup.
 */
namespace humanresource.business.bo 
{
	using System.Data;
	using System;
	/// <summary>
	/// 业务对象: UserInfoBO
	/// 功能描述: 用户信息表业务对象
	/// </summary>
	public class UserInfoBO : DefaultUserInfoBO, humanresource.business.bi.UserInfoBI
	{
		/// <summary>
		/// Shared by RetrieveByUserID and GetEmployeeNameByUserID, which both set its IDValue
		/// before calling Retrieve.
		/// </summary>
		humanresource.business.bi.EmployeeBI _employeeBI=humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;

		public UserInfoBO()
		{
		}

		#region 查询

		/// <summary>
		/// 按条件检索用户信息记录集
		/// </summary>
		/// <param name="strWhere">限制条件</param>
		/// <returns>用户信息记录集</returns>
		public override DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				#region //
				// The left join keeps user info rows that have no matching u_user row. For those
				// rows, username is null.
				string strSQL = "SELECT userinfoid,t_userinfo.userid,employeeid,deptpositionid,username FROM t_userinfo left join u_user b on t_userinfo.userid=b.userid";
				
				if(strWhere != null && strWhere.Length!=0)
				{
					// Both tables have a userid column, so each occurrence of "userid" in the
					// condition is qualified. For example, userid='u1' becomes
					// t_userinfo.userid='u1'.
					strWhere=strWhere.Replace("userid","t_userinfo.userid");
					strSQL = strSQL + " WHERE " + strWhere;
				}
				dv =etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"v_userinfo");
				
				if(this.IsShowChineseColumnName==true)
				{
					dv.Table.Columns["userinfoid"].Caption="用户信息编号";
					dv.Table.Columns["userid"].Caption="用户编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["deptpositionid"].Caption="部门职务编号";
					dv.Table.Columns["username"].Caption="用户名";
				}
				#endregion
			}
			catch(Exception e)
			{
				this.ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}
		/// <summary>
		/// 按员工编号检索用户
		/// </summary>
		/// <param name="employeeid">员工编号</param>
		/// <returns>用户记录集</returns>
		public DataView QueryByEmployeeID(string employeeid)
		{
			DataView dv=QueryByCondition("employeeid='"+(""+employeeid).Replace("'","''")+"'");
			return dv;	
		}

		/// <summary>
		/// 按用户ID检索用户信息
		/// </summary>
		/// <param name="userid">用户ID</param>
		/// <returns>是否正确</returns>
		public bool RetrieveByUserID(string userid)
		{
			this.QueryByCondition("userid='"+(""+userid).Replace("'","''")+"'");//先查询出所有用户包括部门职位用户
			bool bret=false;
			try
			{
				#region //
				// Reads the raw row directly from t_userinfo, in column order userinfoid, userid,
				// employeeid, deptpositionid, which the index reads below depend on.
				string strSQL = "SELECT userinfoid,userid,employeeid,deptpositionid FROM t_userinfo WHERE userid='"+(""+userid).Replace("'","''")+"'";
							
				object[] objs = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				#endregion
				// A null result means no row matched. The method then returns false and this
				// object's fields are left unchanged.
				if(objs!=null)
				{
					this.USERINFOID = objs[0].ToString();
					this.USERID = objs[1].ToString();
					this.EMPLOYEEID = objs[2].ToString();
					this._employeeBI.IDValue=this.EMPLOYEEID;
					if(this.EMPLOYEEID!=null && this.EMPLOYEEID.Length>0 && this._employeeBI.Retrieve())//取得当前部门职位：并不是取表中的当前部门职位ID
					{
						// The position ID is looked up from the employee's current DEPTID and
						// POSITIONNAME. The stored deptpositionid column is only used when no
						// employee can be loaded.
						this.DEPTPOSITIONID=ABusinessFactory.BusinessFactory.DeptPositionBI.GetIDBy(this._employeeBI.DEPTID,this._employeeBI.POSITIONNAME);
					}
					else
					{
						this.DEPTPOSITIONID = objs[3].ToString();
					}
					bret=true;
				}
			}
			catch(Exception e)
			{
				this.ProcessException("检索单条记录失败",e.Message);
			}

			return bret;
		}

		public string GetEmployeeNameByUserID(string userid)
		{
			// Returns null when the user row is missing or its employee cannot be retrieved.
			if(this.RetrieveByUserID(userid))
			{
				this._employeeBI.IDValue=this.EMPLOYEEID;
				if(this._employeeBI.Retrieve())
				{
					return this._employeeBI.EMPLOYEENAME;
				}
			}
			return null;
		}
		#endregion
		/// <summary>
		/// 按部门职务ID检索用户
		/// </summary>
		public DataView QueryByDeptPositionID(string deptpositionid)
		{
			DataView dv=QueryByCondition("deptpositionid='"+(""+deptpositionid).Replace("'","''")+"'");
			return dv;	
		}
	}
}
