/*
 * Overrides the generic query for department numbering prefixes so that each row also shows
 * department names. The prefix table is joined to departments and their parent departments, with
 * one name column per organisation level, and the caller's condition filters the wrapped result.
 */
using System;
using System.Data;
using humanresource.business.bi;
using etier.business.common;
using etier.business.bo;
using etier.business.bi;
using etier.db;
using etier.util;

namespace humanresource.business.bo {
	/// <summary>
	/// 部门前缀BO类
	/// </summary>
	public class DeptPrefixBO : DefaultDeptPrefixBO, DeptPrefixBI{
		public override DataView QueryByCondition(string strWhere) {
			DataView dv = null;
			try {
				// Table a lets strWhere name output columns; {0} becomes one aliased parent-name
				// column per level, or just deptname when no levels exist.
				string sql = "select * from (SELECT t_deptprefix.deptid,{0}prefix,digit,firstnumber,remarks "+
					" FROM t_deptprefix left join u_department on t_deptprefix.deptid=u_department.deptid left join u_parentdepts on t_deptprefix.deptid=u_parentdepts.deptid) a";
				etier.business.bi.OrgLevelBI _orglevelbi = etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
				DataView orglevel = _orglevelbi.QueryByCondition(null);
				if (orglevel == null || orglevel.Count == 0) {
					sql = sql.Replace("{0}", "deptname as 部门名称,");
				} else {
					string str = "";
					for (int i = 0; i < orglevel.Count; i++) {
						str = str + "parent" + (i+1).ToString() + "name as " + orglevel[i][1] + ",";
					}
					sql = sql.Replace("{0}", str);
				}
				if(strWhere != null && strWhere.Length != 0) {
					sql = sql + " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_deptprefix");
				if (IsShowChineseColumnName) {
					dv.Table.Columns["deptid"].Caption = "部门编号";
					dv.Table.Columns["prefix"].Caption = "前缀";
					dv.Table.Columns["digit"].Caption = "位数";
					dv.Table.Columns["firstnumber"].Caption = "起始编号";
					dv.Table.Columns["remarks"].Caption = "描述";
				}
			} catch (Exception ex) {
				// If the query itself fails, null is returned. A failure while setting captions
				// still returns the view that was already fetched.
				ProcessException("检索数据集失败",ex.Message);
			}
			return dv;
		}

	} //end of class
}
