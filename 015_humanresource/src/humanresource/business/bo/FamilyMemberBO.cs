/*
 * Queries family-member records together with the owning employee's number, name and department,
 * and can filter them by employee. The joined query is wrapped as subquery c, so a caller's
 * condition can use plain column names such as employeeid.
 */
using System;
using System.Data;
using etier.db;
using etier.business.bo;
using etier.business.bi;
using etier.business ;
using humanresource.business;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	public class FamilyMemberBO : DefaultFamilyMemberBO, FamilyMemberBI
	{
		public override System.Data.DataView QueryByCondition(string strWhere)
		{
			try
			{
				string strSql="select * from (SELECT familymemberid,b.deptid,b.deptname,a.employeeid,b.employeeno,b.employeename,membername,relationship,workplace,postion,a.telephone,a.description,membertype,a.sex,a.birthday,a.address FROM t_familymember a left join v_employeeall b on a.employeeid=b.employeeid) c";

				if (strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}

				// Any exception is reported through ProcessException and the method returns null.
				DataView dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"v_familymember");

				if(this.IsShowChineseColumnName)
				{
					dv.Table.Columns["familymemberid"].Caption="编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["membername"].Caption="家属姓名";
					dv.Table.Columns["relationship"].Caption="关系";
					dv.Table.Columns["workplace"].Caption="工作单位";
					dv.Table.Columns["postion"].Caption="职务";
					dv.Table.Columns["telephone"].Caption="电话";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["membertype"].Caption="关系类型";
					dv.Table.Columns["sex"].Caption="性别";
					dv.Table.Columns["birthday"].Caption="出生日期";
					dv.Table.Columns["address"].Caption="地址";
					dv.Table.Columns["deptid"].Caption="部门编号";
					dv.Table.Columns["employeeno"].Caption="员工工号";
					dv.Table.Columns["employeename"].Caption="员工姓名";
					dv.Table.Columns["deptname"].Caption="部门名称";
				}
				return dv;
			}
			catch (Exception ex)
			{
				ProcessException("检索数据集失败",ex.Message);
			}
			return null;
		}

		public System.Data.DataView QueryByEmployeeID(string employeeid)
		{
			// A null or empty id returns null without querying.
			if(employeeid == null || employeeid.Length ==0)
			{
				return null;
			}
			// Single quotes are doubled inside the literal. This calls the base QueryByCondition,
			// not the joined query above, so the result does not include the employee and
			// department columns.
			return base.QueryByCondition("employeeid='"+employeeid.Replace("'","''")+"'");
		}
	}
}
