/*
 * Lists education records joined with a custom-column extension table, adding one department-name
 * column per organisation level in the same way as the document query. Each query builds the SQL,
 * fills a DataView, and, when Chinese captions are on, sets the headers and drops the extension
 * table's link column. QueryByEmployeeID reads t_education directly for a single employee, so it
 * carries no department or level columns.
 */
#region

using System;
using System.Data;
using etier;
using etier.db;
using etier.business;
using humanresource.business.bi;
#endregion

namespace humanresource.business.bo
{
	/// <summary>
	///	功能模块：人事管理
	///	类名：EducationBO
	///
	///	实现业务接口：EducationBI
	///	继承业务类：DefaultEducationBO
	/// </summary>
	public class EducationBO : DefaultEducationBO, EducationBI
	{
		/// <summary>
		/// 带条件查询多行
		/// </summary>
		/// <param name="strWhere">条件语句</param>
		/// <returns>数据记录集</returns>
		public override DataView QueryByCondition(string strWhere)
		{
			DataView oDataView = null;

			try
			{
				// b.* adds every extension column, including the customercolumn_educationid link
				// column. A record with no extension row still appears, with those columns null.
				string strSql = "select * from (SELECT educationid,v_education.deptid,{0}employeeid,employeeno,employeename,startdate,enddate,degree,shoolname,major,description,b.* FROM v_education left join u_parentdepts on v_education.deptid=u_parentdepts.deptid LEFT OUTER JOIN t_customercolumn_education b ON  v_education.educationid = b.customercolumn_educationid) a";
                etier.business.bi.OrgLevelBI orgLevelBO = etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
                DataView dataViewOrgLevel = orgLevelBO.QueryByCondition(null);
                // With no organisation levels, one deptname column fills the placeholder.
                // Otherwise there is one parentNname column per level row, aliased from its second
                // field.
                if (dataViewOrgLevel == null || dataViewOrgLevel.Count == 0)
                {
                    strSql = strSql.Replace("{0}", "deptname as 部门名称,");
                }
                else
                {
                    string strOrgLevels = "";
                    for (int i = 0; i < dataViewOrgLevel.Count; i++)
                    {
                        strOrgLevels = strOrgLevels + "parent" + (i + 1).ToString() + "name as " + dataViewOrgLevel[i][1] + ",";
                    }
                    strSql = strSql.Replace("{0}", strOrgLevels);
                }

				// The condition is applied to the wrapped result a, so it can use the level
				// aliases and the extension columns.
				if (strWhere!=null && strWhere.Length>0)
				{
					strSql += " WHERE " + strWhere;
				}
					
				// 执行SQL
				oDataView = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql, "v_education");

				// 以中文列头显示
				if (IsShowChineseColumnName)
				{
					// 表中文列头
					oDataView.Table.Columns["educationid"].Caption = "教育编号";
					oDataView.Table.Columns["deptid"].Caption = "部门编号";
					oDataView.Table.Columns["employeeno"].Caption = "员工工号";
					oDataView.Table.Columns["employeename"].Caption = "员工姓名";
					oDataView.Table.Columns["startdate"].Caption = "开始日期";
					oDataView.Table.Columns["enddate"].Caption = "结束日期";
					oDataView.Table.Columns["degree"].Caption = "学历";
					oDataView.Table.Columns["shoolname"].Caption = "学校名称";
					oDataView.Table.Columns["major"].Caption = "专业";
					oDataView.Table.Columns["description"].Caption = "描述";
					oDataView.Table.Columns["employeeid"].Caption = "员工编号";
					// 移除扩展表的关联列
                    oDataView.Table.Columns.Remove("customercolumn_educationid");

				}
			}
			catch(Exception exp)
			{
				ProcessException("检索数据集失败", exp.Message);
				// Any failure, including one in the caption step, returns null.
				oDataView = null;
			}
			return oDataView;
		}

		public DataView QueryByEmployeeID(string employeeid)
		{
			if(employeeid==null || employeeid.Length==0)
			{
				return null;
			}
			try
			{
				string strSql="SELECT educationid,employeeid,startdate,enddate,degree,shoolname,major,description,b.* FROM t_education LEFT OUTER JOIN t_customercolumn_education b ON  t_education.educationid = b.customercolumn_educationid";
				// Single quotes in the id are doubled so it fits inside the quoted literal.
				strSql += " WHERE employeeid='"+employeeid.Replace("'", "''")+"'";
				DataView dataViewResult = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql, "t_education");

				if (IsShowChineseColumnName)
				{
					// 表中文列头
					dataViewResult.Table.Columns["educationid"].Caption = "教育编号";
					dataViewResult.Table.Columns["startdate"].Caption = "开始日期";
					dataViewResult.Table.Columns["enddate"].Caption = "结束日期";
					dataViewResult.Table.Columns["degree"].Caption = "学历";
					dataViewResult.Table.Columns["shoolname"].Caption = "学校名称";
					dataViewResult.Table.Columns["major"].Caption = "专业";
					dataViewResult.Table.Columns["description"].Caption = "描述";
					dataViewResult.Table.Columns["employeeid"].Caption = "员工编号";
					// 移除扩展表的关联列
                    dataViewResult.Table.Columns.Remove("customercolumn_educationid");
				}
				return dataViewResult;
			}
			catch(Exception exp)
			{
				ProcessException("检索数据集失败", exp.Message);
				return null;
			}
		}
	}
}
