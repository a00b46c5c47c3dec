/*
 * Business object for employees' work experience. QueryByCondition joins the work experience view
 * with the department hierarchy and the custom column table. It adds one name column for each
 * organisation level, labelled with that level's name. QueryByEmployeeID reads the base table for
 * one employee with the same custom columns. Both return null on failure.
 */
namespace humanresource.business.bo 
{
	using System.Data;
	using System;
	/// <summary>
	/// 业务对象: WorkExperienceBO
	/// 功能描述: 工作经历业务对象
	/// </summary>
	public class WorkExperienceBO : DefaultWorkExperienceBO, humanresource.business.bi.WorkExperienceBI
	{
		/// <summary>
		/// 检索数据集
		/// </summary>
		/// <param name="strWhere">限制条件</param>
		/// <returns>数据集</returns>
		public override DataView QueryByCondition(string strWhere)
		{
			
			DataView dv = null;
			try
			{
              // {0} is replaced below with department name columns. b.* brings in every custom
              // column for the row. The outer "select * ... a" lets the WHERE clause refer to the
              // joined and aliased columns.
              string strSQL="select * from (SELECT workexperienceid,v_workexperience.deptid,{0}employeeid,employeeno,employeename,startdate,enddate,[position],company,reason,description,b.* FROM v_workexperience  left join u_parentdepts on v_workexperience.deptid=u_parentdepts.deptid left join t_customercolumn_workexperience b on v_workexperience.workexperienceid=b.customercolumn_workexperienceid) a";

              etier.business.bi.OrgLevelBI orglevelbi=etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
              DataView dv2=orglevelbi.QueryByCondition(null);
              if(dv2==null||dv2.Count==0)
              {
                strSQL=strSQL.Replace("{0}","deptname as 部门名称,");
              }
              else
              {
                string column="";
                for(int i=0;i<dv2.Count;i++)
                {
                  // With levels named X and Y, this builds "parent1name as X,parent2name as Y,".
                  // The trailing comma is followed by employeeid in the template. Level names come
                  // from column index 1 of the level query.
                  column+="parent"+(i+1).ToString()+"name as "+dv2[i][1]+",";

                }
                strSQL=strSQL.Replace("{0}",column);
              }
				
				
				if(strWhere!=null && strWhere.Length != 0)
				{
					strSQL = strSQL + " WHERE " + strWhere;
				} 

				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"v_workexperience");

				if(this.IsShowChineseColumnName==true)
				{
					dv.Table.Columns["workexperienceid"].Caption="工作经历编号";
					dv.Table.Columns["deptid"].Caption="部门编号";
					dv.Table.Columns["employeeno"].Caption="员工工号";
					dv.Table.Columns["employeename"].Caption="员工姓名";
					dv.Table.Columns["startdate"].Caption="开始时间";
					dv.Table.Columns["enddate"].Caption="离职时间";
					dv.Table.Columns["position"].Caption="职务";
					dv.Table.Columns["company"].Caption="工作单位";
					dv.Table.Columns["reason"].Caption="离职原因";
					dv.Table.Columns["description"].Caption="工作内容";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					// The custom table's key column is removed only when captions are applied.
					// Otherwise it stays in the result.
					dv.Table.Columns.Remove("customercolumn_workexperienceid");
				}
			}
			catch (Exception e)
			{
				base.ProcessException("检索数据集失败",e.Message);
				dv = null;
			}
			return dv;
		}

		/// <summary>
		/// 检索数据集
		/// </summary>
		/// <param name="employeeid">员工编号</param>
		/// <returns>数据集</returns>
		public DataView QueryByEmployeeID(string employeeid)
		{
			// A null or empty ID returns null without querying.
			if(employeeid == null || employeeid == "")
				return null;

			string strWhere="employeeid='"+employeeid.Replace("'","''")+"'";

			DataView dv = null;
			try
			{
				
				string strSQL="";
				// Unlike QueryByCondition, this query has no department columns, because it reads
				// t_workexperience rather than the view.
				strSQL = "SELECT workexperienceid,employeeid,startdate,enddate,[position],company,reason,description,t_customercolumn_workexperience.* FROM t_workexperience  left join t_customercolumn_workexperience on t_workexperience.workexperienceid=t_customercolumn_workexperience.customercolumn_workexperienceid";
							
				if(strWhere!=null && strWhere.Trim().Length != 0)
				{
					strSQL = strSQL + " WHERE " + strWhere;
				} 

				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"t_workexperience");

				if(this.IsShowChineseColumnName==true)
				{
					dv.Table.Columns["workexperienceid"].Caption="工作经历编号";
					dv.Table.Columns["startdate"].Caption="开始时间";
					dv.Table.Columns["enddate"].Caption="离职时间";
					dv.Table.Columns["position"].Caption="职务";
					dv.Table.Columns["company"].Caption="工作单位";
					dv.Table.Columns["reason"].Caption="离职原因";
					dv.Table.Columns["description"].Caption="工作内容";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns.Remove("customercolumn_workexperienceid");
				}

				

			}
			catch (Exception e)
			{
				base.ProcessException("检索数据集失败",e.Message);
				// Any failure, such as a missing column during captioning, reports through
				// ProcessException and returns null.
				return null;
			}
			return dv;
		}
	}
}
