/*
 * Queries the employees on shift-change bills together with their department names by org level,
 * and can narrow them to bills with change dates in a range. QueryAttChangeEmployee composes an
 * optional date clause and caller filter into one condition and passes it to QueryByCondition,
 * which applies it to an outer select wrapped around the view and department join. Column captions
 * switch to Chinese when IsShowChineseColumnName is set.
 */
using System;
using att.business.bi;
using static etier.business.ABusinessFactory;
using etier.db;
using System.Data;

namespace att.business.bo
{
	///<summary>
	/// UBF 1.01.04
	/// 调班登记员工业务对象类
	///</summary>
	public class AttChangeEmployeeBO : DefaultAttChangeEmployeeBO, AttChangeEmployeeBI
	{
		///<summary>
		/// 根据条件检索当前类指向的数据实体
		///</summary>
		///<param name="strWhere">指定的检索条件</param>
		///<returns>如果检索出数据，返回检索。否则返回null</returns>
		public override System.Data.DataView QueryByCondition(string strWhere)
		{
			System.Data.DataView dv = null;

			try
			{
				// "{0}" sits directly before changebillno, so whatever replaces it must end with a
				// comma, as both branches below ensure.
				string sql = "SELECT * FROM (SELECT attchangeemployeeid,attchangebillid,employeeid,v_attchangeemployee.deptid,{0}" +
					"changebillno,employeeno,employeename,changetype,reason,status,auditor FROM v_attchangeemployee " +
					" LEFT JOIN u_parentdepts on v_attchangeemployee.deptid=u_parentdepts.deptid) a";
				etier.business.bi.OrgLevelBI orglevelbi = BusinessFactory.CreateOrgLevelBI();
				System.Data.DataView orgleveldv = orglevelbi.QueryByCondition(null);
				// Without org levels only deptname is added; otherwise one parentNname column per
				// level.
				if(orgleveldv==null||orgleveldv.Count==0)
				{
					//没有组织层级则没有与部门对应的parent列
					sql=sql.Replace("{0}","deptname as 部门名称,");
				}
				else
				{
					string tmp="";
					//有组织层级，有几级则查出几级的代码和名称
					for(int i=0;i<orgleveldv.Count;i++)
					{
						// Aliases come from column index 1 of each org level row; e.g. three
						// levels yield parent1name through parent3name.
						tmp+="parent"+(i+1).ToString()+"name as "+orgleveldv[i][1]+",";
					}
					sql=sql.Replace("{0}",tmp);
				}
				
				//是否给定检索条件
				if(strWhere!=null&&strWhere.Length>0)
					sql=sql+" WHERE "+strWhere;
				//执行检索，返回数据集
				dv = DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_attchangeemployee");
				//是否显示中文列名
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["attchangeemployeeid"].Caption="调班登记员工编号";
					dv.Table.Columns["attchangebillid"].Caption="调班登记编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["employeeno"].Caption="员工工号";
					dv.Table.Columns["employeename"].Caption="员工姓名";
					dv.Table.Columns["changebillno"].Caption="调班单号";
					dv.Table.Columns["changetype"].Caption="调班类型";
					dv.Table.Columns["reason"].Caption="调班原因";
					dv.Table.Columns["status"].Caption="状态";
					dv.Table.Columns["auditor"].Caption="审核人";
					dv.Table.Columns["deptid"].Caption="部门编号";
				}
			}
			catch(Exception ex)
			{
				// If ProcessException returns, dv is returned as it was, null if the query itself
				// failed.
				ProcessException("检索数据集失败",ex.Message);
			}
			
			return dv;
		}
		///<summary>
		/// 扩展QueryByCondition方法，在检索出参与调班的员工时可以再做限定——只检索参与指定日期调班的员工
		///</summary>
		///<param name="startdate">开始日期</param>
		///<param name="enddate">截止日期</param>
		///<param name="strWhere">过滤条件</param>
		///<returns></returns>
		public virtual System.Data.DataView QueryAttChangeEmployee(string startdate,string enddate,string strWhere)
		{
			// "1=1" lets each optional clause below be appended with " and ".
			string where="1=1";
			// Both dates are needed for the range filter; a bill matches if any of its
			// after-change detail rows has a startdate in the inclusive range.
			if(startdate!=null&&startdate.Length>0&&enddate!=null&&enddate.Length>0)
				where+=" and attchangebillid in (select attchangebillid from t_changeafterdetail where startdate>='"+startdate.Replace("'","''")+"' and startdate<='"+enddate.Replace("'","''")+"')";
			if(strWhere!=null&&strWhere.Length>0)
				where+=" and "+strWhere;
			// e.g. dates given with strWhere "status='x'" gives "1=1 and attchangebillid in (...)
			// and status='x'".
			return QueryByCondition(where);
		}
	}
}
