/*
 * Lists part-time job records with department names resolved twice, once for the part-time
 * department and once for the employee's full-time department. The org-level list decides whether
 * each side gets one name column or one column per level.
 */
namespace humanresource.business.bo
{
	using System;
	using System.Data;

	public class ParttimejobBO : DefaultParttimejobBO, humanresource.business.bi.ParttimejobBI
	{
		public override System.Data.DataView QueryByCondition( string strWhere )
		{
			System.Data.DataView dv = null;
			try
			{
				// Join b resolves deptid, the part-time department, and join c resolves
				// fromdeptid, the full-time one; {0} and {1} take their name columns, each ending
				// in a comma.
				string strSql = "select * from (SELECT a.parttimejobid,a.employeeid,a.deptid,{0} a.employeeno,a.employeename,a.positionname,a.startdate,a.enddate,a.accountid,a.accountname,a.fromdeptid,{1}a.description FROM v_parttimejob a  left join u_parentdepts b on a.deptid=b.deptid left join u_parentdepts c on a.fromdeptid=c.deptid) d";
				etier.business.bi.OrgLevelBI dlBI = etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
				System.Data.DataView dvLevel = dlBI.QueryByCondition( null );
				if (dvLevel == null || dvLevel.Count == 0)
				{
					strSql = strSql.Replace("{0}","b.deptname as 兼职部门,");  
					strSql = strSql.Replace("{1}","c.deptname as 全职部门,");  
				}
				else
				{
					string strPn = "";
					string strPn2 = "";
					for( int i=0 ; i<dvLevel.Count ; i++)
					{
						// Each alias carries the part-time or full-time prefix, so the same level
						// from both joins yields two distinct column names; level 1, for example,
						// gives b.parent1name and c.parent1name under different aliases.
						strPn += "b.parent"+(i+1).ToString()+"name as 兼职"+dvLevel[i][1]  + ",";
						strPn2 += "c.parent"+(i+1).ToString()+"name as 全职"+dvLevel[i][1]  + ",";
					}
					strSql = strSql.Replace("{0}",strPn);  
					strSql = strSql.Replace("{1}",strPn2);  
				}
				// The condition applies to the outer derived table d, so it can use the aliases.
				if (strWhere !=null && strWhere.Length > 0)
				{
					strSql += " WHERE " + strWhere;
				}
				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSql,"v_parttimejob");
				if( IsShowChineseColumnName )
				{
					dv.Table.Columns["parttimejobid"].Caption = "兼职编号";
					dv.Table.Columns["employeeid"].Caption = "员工编号";
					dv.Table.Columns["deptid"].Caption = "部门编号";
					dv.Table.Columns["positionname"].Caption = "兼职职务";
					dv.Table.Columns["startdate"].Caption = "起任日期";
					dv.Table.Columns["enddate"].Caption = "终止日期";
					dv.Table.Columns["accountid"].Caption = "工资帐套";
					dv.Table.Columns["description"].Caption = "备注";
					dv.Table.Columns["fromdeptid"].Caption = "全职部门编号";
					dv.Table.Columns["accountname"].Caption = "帐套名称";
					dv.Table.Columns["employeename"].Caption = "员工姓名";
					dv.Table.Columns["employeeno"].Caption = "员工工号";

				}
			}
			catch(Exception er)
			{
				// Only the message is passed on; the view is null if the query failed, or the
				// already fetched view if a caption lookup threw.
				this.ProcessException("检索数据集失败",er.Message);
			}
			return dv;
		}
	}
}
