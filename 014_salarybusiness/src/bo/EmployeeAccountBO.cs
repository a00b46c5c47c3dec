/*
 * Assigns employees to salary accounts through t_employeeaccount rows and queries those
 * assignments. QueryByCondition reads the employee-account view joined with per-employee custom
 * columns, and its "1=2" form gives SetEmployeeAccount an empty table for new rows. Assigning
 * replaces rows: each employee's existing rows are deleted before the new ones are inserted.
 * Cancelling deletes by row id, and ReplaceEmployeeAccount moves one account id to another across
 * the assignment, salary and temporary salary tables.
 */
using System;
using System.Data;
using salary.business.bi;
using humanresource.business.bi;
using etier.business.common;
using etier.db;
using etier.business;
using humanresource.business;

namespace salary.business.bo
{
	/// <summary>
	/// EmployeeAccountBO 的摘要说明。
	/// </summary>
	public class EmployeeAccountBO : DefaultEmployeeAccountBO, EmployeeAccountBI
	{
		/// <summary>
		/// 转义SQL字符串中的单引号。
		/// </summary>
		private static string EscapeSql(string value)
		{
			if(value==null)
			{
				return null;
			}
			return value.Replace("'","''");
		}

        #region QueryByCondition

        public override System.Data.DataView QueryByCondition(string strWhere)
		{
			DataView dvData=null;
			try
			{
                // b.* adds every custom column for the employee, joined on b.empid, so a filter
                // can use those columns; the duplicate empid key is dropped after loading.
                string strSql = "SELECT employeeaccountid,deptid,employeeid,accountid,deptname,employeeno,employeename,employeetype,positiontype,startdate,b.*,accountname FROM v_employeeaccount LEFT OUTER JOIN t_customercolumn b ON " +
                                   " v_employeeaccount.employeeid = b.empid";
				if (strWhere!=null&&strWhere.Length!=0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
                dvData = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "v_employeeaccount");

                // The check skips the removal when the query returned nothing or the join produced
                // no empid column.
                if (dvData != null && dvData.Table.Columns["empid"] != null)
                {
                    dvData.Table.Columns.Remove("empid");
                }
				
				//使用中文列名
				if (IsShowChineseColumnName)
				{
					dvData.Table.Columns["employeeaccountid"].Caption="员工帐套编号";
					dvData.Table.Columns["deptid"].Caption="部门编号";
					dvData.Table.Columns["employeeid"].Caption="员工编号";
					dvData.Table.Columns["accountid"].Caption="帐套编号";
					dvData.Table.Columns["deptname"].Caption="部门名称";
					dvData.Table.Columns["employeeno"].Caption="员工工号";
					dvData.Table.Columns["employeename"].Caption="员工姓名";
					dvData.Table.Columns["accountname"].Caption="帐套名称";
					dvData.Table.Columns["employeetype"].Caption="员工类型";
					dvData.Table.Columns["positiontype"].Caption="工种";
					dvData.Table.Columns["startdate"].Caption="入司日期";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dvData;
		}
        #endregion

        #region QueryAllByCondition

        /// <summary>
        /// 查询全部信息
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        public DataView QueryAllByCondition(string strWhere)
        {
            DataView dvData = null;
            try
            {
                // Wrapping the join in derived table a lets the filter name its four columns
                // without table prefixes, e.g. "deptid='3'".
                string strSql = "select * from (SELECT employeeaccountid,deptid,t_employeeaccount.employeeid,accountid FROM t_employeeaccount " +
                                   " LEFT JOIN t_employee b ON t_employeeaccount.employeeid = b.employeeid ) a";
                if (strWhere != null && strWhere.Length != 0)
                {
                    strSql = strSql + " WHERE " + strWhere;
                }
                dvData = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_employeeaccount1");

                //使用中文列名
                if (IsShowChineseColumnName)
                {
                    dvData.Table.Columns["employeeaccountid"].Caption = "员工帐套编号";
                    dvData.Table.Columns["deptid"].Caption = "部门编号";
                    dvData.Table.Columns["employeeid"].Caption = "员工编号";
                    dvData.Table.Columns["accountid"].Caption = "帐套编号";
                }
            }
            catch (Exception e)
            {
                ProcessException("检索数据集失败", e.Message);
            }
            return dvData;
        }
        #endregion

        #region GetAccountIDByEmployeeID 根据员工编号查询帐套编号。
        /// <summary>
		/// 根据员工编号查询帐套编号
		/// </summary>
		public string GetAccountIDByEmployeeID(string employeeid)
		{
			try
			{
				string strSql="SELECT accountid FROM t_employeeaccount WHERE employeeid='"+EscapeSql(employeeid)+"'";
				
				object[] obj=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// Returns the first record's accountid; null when no assignment is found or the
				// query fails.
				if(obj!=null)
				{
					return obj[0].ToString();
				}
			}
			catch(Exception e)
			{
				ProcessException("查询帐套编号失败",e.Message);
			}
			return null;
		}
		#endregion

		#region 给员工分配帐套
		/// <summary>
		/// 给员工分配帐套。
		/// </summary>
		/// <param name="ids">员工编号数组</param>
		/// <param name="accountid">帐套编号</param>
		/// <returns>成功返回true,失败返回false</returns>
		public bool SetEmployeeAccount(string[] ids,string accountid)
		{
			if(ids==null||ids.Length==0)
			{
				return false;
			}
			//删除
			string strWhere="employeeid='"+EscapeSql(ids[0])+"'";
			for(int i=1;i<ids.Length;i++)
			{
				strWhere=strWhere+" or employeeid='"+EscapeSql(ids[i])+"'";
			}
			// If the delete reports failure, nothing is inserted and false is returned.
			if(DeleteByCondition(strWhere))
			{
				//插入
				DataView dv=this.QueryByCondition("1=2");
				// One new row per id, all with the same accountid, saved in a single InsertRows
				// call.
				for(int i=0;i<ids.Length;i++)
				{
					DataRowView drView=dv.AddNew();
					drView["employeeid"]=ids[i];
					drView["accountid"]=accountid;
				}
				return InsertRows(dv);
			}
			return false;
		}
		#endregion

		#region CancelEmployeeAccount
		/// <summary>
		/// 取消员工帐套。
		/// </summary>
		/// <param name="employeeaccountids">员工帐套表id的数组</param>
		public bool CancelEmployeeAccount(string[] employeeaccountids)
		{
			// Same OR-list pattern keyed on row ids; null or empty input returns false without
			// touching the table.
			if(employeeaccountids!=null&&employeeaccountids.Length>0)
			{
				string strWhere="employeeaccountid='"+EscapeSql(employeeaccountids[0])+"'";
				for(int i=1;i<employeeaccountids.Length;i++)
				{
					strWhere=strWhere+" or employeeaccountid='"+EscapeSql(employeeaccountids[i])+"'";
				}
				return DeleteByCondition(strWhere);
			}
			return false;
		}
		#endregion

		#region 重新分配帐套
		/// <summary>
		/// 重新分配帐套。
		/// </summary>
		public bool ReplaceEmployeeAccount(string oldaccountid,string newaccountid)
		{
			try
			{
				if(oldaccountid==null||oldaccountid.Length==0||newaccountid==null||newaccountid.Length==0)
				{
					ProcessException("重新分配帐套失败","原帐套和新的帐套不能为空！");
					return false;
				}
                          
				// The three updates run in order and separately; an exception in a later one
				// returns false after the earlier ones have already run.
				string strSql="update t_employeeaccount"+" set accountid='"+EscapeSql(newaccountid)+"' where accountid='"+EscapeSql(oldaccountid)+"'";
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				
				strSql="update t_salary"+" set accountid='"+EscapeSql(newaccountid)+"' where accountid='"+EscapeSql(oldaccountid)+"'";
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				
				strSql="update t_tempsalary"+" set accountid='"+EscapeSql(newaccountid)+"' where accountid='"+EscapeSql(oldaccountid)+"'";
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				
				return true;
			}
			catch(Exception e)
			{
				ProcessException("重新分配帐套失败",e.Message);
				return false;
			}
		}
		#endregion
	}

}
