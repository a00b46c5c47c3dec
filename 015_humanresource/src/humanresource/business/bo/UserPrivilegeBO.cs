/*
 * Business object for data-access privileges: which departments a user or department position may
 * see. The condition builders turn privilege rows into an OR list of deptid tests for use in other
 * queries. They return 1=1 when there are no rows, which leaves a query unfiltered. When a
 * department position ID is present, Insert, Update and the row-set versions move it into the
 * userid column and clear deptpositionid, so privileges are keyed by userid.
 */
namespace humanresource.business.bo 
{
	using System.Data;
	using System;
	using etier.business;
	using etier.business.bi;
	/// <summary>
	/// 业务对象: UserPrivilegeBO
	/// 功能描述: 用户权限表业务对象
	/// </summary>
	public class UserPrivilegeBO : DefaultPrivilegeBO, humanresource.business.bi.PrivilegeBI
	{
        /// <summary>
        /// Used only by GetDeptConditionByEmployeeID to map an employee to a department position
        /// ID.
        /// </summary>
        humanresource.business.bi.EmployeeBI _employeebi=humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;	
	
		public UserPrivilegeBO()
		{
			
		}

		/// <summary>
		/// 根据用户UserID返回该用户是否可访问该部门数据
		/// </summary>
		/// <param name="userid">用户ID</param>
		/// <param name="deptid">部门ID</param>
		/// <returns>是否可访问</returns>
		public bool CanAccessByUserid(string userid,string deptid)
		{
			// A null or empty user gets no access, without querying.
			if(userid == null || userid.Length == 0)
				return false;

			string condition="deptid='"+(""+deptid).Replace("'","''")+"' and userid='"+userid.Replace("'","''")+"'";
			// Access is granted when at least one privilege row matches both the department and
			// the user.
			if(GetCountByCondition(condition)>0)
			{
				return true;		
			}

			return false;
		}

		/// <summary>
		/// 按用户ID检索部门ID
		/// </summary>
		/// <param name="userid">用户ID</param>
		/// <returns>记录集</returns>
		public DataView QueryDeptByUserID(string userid)
		{
			
			DataView dv = QueryByCondition("userid='"+(""+userid).Replace("'","''")+"'");
			return dv;
		}

		public string GetDeptConditionByUserID(string userid)
		{
			string conditionstring="(";
			DataView dv=QueryByCondition("userid='"+(""+userid).Replace("'","''")+"'");//返回的可访问的部门
			// For rows with deptid A and B, the loop builds "(deptid='A' or deptid='B' or ", and
			// Remove then cuts the trailing " or ". With no rows, the no-op condition is returned
			// instead.
			if(dv!=null && dv.Count>0)
			{
				for (int i = 0; i < dv.Count; i++)
				{
					conditionstring+="deptid='"+(""+dv[i]["deptid"]).Replace("'","''")+"' or ";//按职位分配权限，非部门职位分配权限
				}
				conditionstring=conditionstring.Remove(conditionstring.Length-4,4);
				conditionstring=conditionstring+")";
				return conditionstring;
			}
			else
			{
				//返回使其不起作用的查询条件
				return "1=1";	
			}
			
		}
		
		public string GetDeptConditionByEmployeeID(string employeeid)
		{
			string conditionstring="(";
			// The privileges are looked up by the employee's department position rather than by a
			// user ID. If no position is found, the method returns 1=1.
			string deptpositionid=this._employeebi.GetDeptPositionIDByEmployeeID(employeeid);//得到职位ID
			if(deptpositionid!=null && deptpositionid.Length>0)
			{
				DataView dv=QueryByCondition("deptpositionid='"+deptpositionid.Replace("'","''")+"'");
				if(dv!=null && dv.Count>0)
				{
					for (int i = 0; i < dv.Count; i++)
					{
						conditionstring+="deptid='"+(""+dv[i]["deptid"]).Replace("'","''")+"' or ";//按职位分配权限，非部门职位分配权限
					}
					conditionstring=conditionstring.Remove(conditionstring.Length-4,4);
					conditionstring=conditionstring+")";
					return conditionstring;
				}
			}
			//返回使其不起作用的查询条件
			return "1=1";
		}
		public bool CanAccessByDeptpositionid(string deptpositionid,string deptid)
		{
			return true;
		}

		public override bool Insert()
		{
			if(this.DEPTPOSITIONID!=null && this.DEPTPOSITIONID.Length>0)
			{
				// A set DEPTPOSITIONID is stored in USERID and cleared, so the row is written
				// keyed by userid. Update below does the same.
				this.USERID=this.DEPTPOSITIONID;
				this.DEPTPOSITIONID=null;
			}
			return base.Insert();
		}

		public override bool Update()
		{
			if(this.DEPTPOSITIONID!=null && this.DEPTPOSITIONID.Length>0)
			{
				this.USERID=this.DEPTPOSITIONID;
				this.DEPTPOSITIONID=null;
			}
			return base.Update();
		}

		public override bool InsertRows(DataView dv)
		{
			etier.business.bi.UserBI userbi;
			for (int i = 0; i < dv.Count; i++)
			{
				// Only rows with a non-empty deptpositionid that UserBI can Retrieve as a user ID
				// are rewritten. Other rows are passed to the base insert unchanged.
				if(dv[i]["deptpositionid"].ToString().Length>0)
				{
					userbi=etier.business.ABusinessFactory.BusinessFactory.CreateUserBI();
					userbi.IDValue=dv[i]["deptpositionid"].ToString();
					if(userbi.Retrieve())//用户信息中的部门职位ID
					{
						dv[i]["userid"]=dv[i]["deptpositionid"];
						dv[i]["deptpositionid"]=System.DBNull.Value;
						// EndEdit commits the row edit before the base class inserts the rows.
						dv[i].EndEdit();
					}
				}
			}
			return base.InsertRows(dv);
		}

		public override bool UpdateRows(DataView dv)
		{
			etier.business.bi.UserBI userbi;
			for (int i = 0; i < dv.Count; i++)
			{
				if(dv[i]["deptpositionid"].ToString().Length>0)
				{
					userbi=etier.business.ABusinessFactory.BusinessFactory.CreateUserBI();
					userbi.IDValue=dv[i]["deptpositionid"].ToString();
					if(userbi.Retrieve())//用户信息中的部门职位ID
					{
						dv[i]["userid"]=dv[i]["deptpositionid"];
						dv[i]["deptpositionid"]=System.DBNull.Value;
						dv[i].EndEdit();
					}
				}
			}
			return base.UpdateRows(dv);
		}
	}
}
