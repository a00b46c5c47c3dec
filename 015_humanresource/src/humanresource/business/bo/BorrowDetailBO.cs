/*
 * Queries borrow-slip lines in three ways. The general query reads v_borrowdetail, the
 * per-employee query joins t_borrowdetail to t_borrow, and the return query narrows the general
 * one to lines still owed back. Each query sets display captions only when IsShowChineseColumnName
 * is on. Failures go to ProcessException, and the view, which may be null, is returned.
 */
using System;
using System.Data;
using etier.db;
using etier.business;

using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	/// BorrowDetailBO 的摘要说明。
	/// </summary>
	public class BorrowDetailBO:DefaultBorrowDetailBO,BorrowDetailBI
	{
		/// <summary>
		/// strWhere is appended unchanged after WHERE, so it must use v_borrowdetail column names;
		/// null or empty returns every line.
		/// </summary>
		public override DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{

				String strSQL = "SELECT borrowdetailsid,borrowid,deptname,employeeno,employeename,borrowdate,resid,resourcename,units,price,amount,total,needreturn,hasreturn,returndate,description,employeeid,status FROM v_borrowdetail";

				if (strWhere != null && strWhere.Length != 0)
				{
					strSQL += " WHERE " + strWhere;
				}
				
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "v_borrowdetail");
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["borrowdetailsid"].Caption = "明细编号";
					dv.Table.Columns["borrowid"].Caption = "领用单编号";
					dv.Table.Columns["deptname"].Caption = "部门名称";
					dv.Table.Columns["employeeno"].Caption = "员工工号";
					dv.Table.Columns["employeename"].Caption = "员工姓名";
					dv.Table.Columns["resid"].Caption = "物资编号";
					dv.Table.Columns["resourcename"].Caption = "物资名称";
					dv.Table.Columns["amount"].Caption = "数量";
					dv.Table.Columns["price"].Caption = "单价";
					dv.Table.Columns["units"].Caption = "单位";
					dv.Table.Columns["total"].Caption = "金额";
					dv.Table.Columns["borrowdate"].Caption = "领用日期";
					dv.Table.Columns["needreturn"].Caption = "需要归还";
					dv.Table.Columns["hasreturn"].Caption = "已经归还";
					dv.Table.Columns["returndate"].Caption = "归还日期";
					dv.Table.Columns["description"].Caption = "备注";
					dv.Table.Columns["employeeid"].Caption = "员工编号";
					dv.Table.Columns["status"].Caption = "状态";
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索数据集失败" , ex.Message);
			}

			return dv;

		}
		/// <summary>
		/// A null or empty id returns null without querying. description and status are qualified
		/// with their tables, so the result carries the line's description and the slip's status.
		/// </summary>
		public DataView QueryByEmployeeID(string employeeid)
		{
			if(employeeid==null ||employeeid.Length==0)
			{
				return null;
			}

			DataView dv = null;
			try
			{

				String strSQL = "SELECT borrowdetailsid,borrowdate,resid,resourcename,units,price,amount,total,needreturn,hasreturn,returndate,t_borrowdetail.description,t_borrow.status FROM t_borrowdetail left join t_borrow on t_borrow.borrowid=t_borrowdetail.borrowid";
				
                // employeeid is left unqualified, so it must resolve to a single column across the
                // joined tables.
                strSQL += " WHERE employeeid='"+employeeid.Replace("'", "''")+"'";
				
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "t_borrowdetail");
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["borrowdetailsid"].Caption = "明细编号";
					dv.Table.Columns["resid"].Caption = "物资编号";
					dv.Table.Columns["resourcename"].Caption = "物资名称";
					dv.Table.Columns["amount"].Caption = "数量";
					dv.Table.Columns["price"].Caption = "单价";
					dv.Table.Columns["units"].Caption = "单位";
					dv.Table.Columns["total"].Caption = "金额";
					dv.Table.Columns["borrowdate"].Caption = "领用日期";
					dv.Table.Columns["needreturn"].Caption = "需要归还";
					dv.Table.Columns["hasreturn"].Caption = "已经归还";
					dv.Table.Columns["returndate"].Caption = "归还日期";
					dv.Table.Columns["description"].Caption = "备注";
					dv.Table.Columns["status"].Caption = "状态";
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索数据集失败" , ex.Message);
			}

			return dv;
		}

        /// <summary>
        /// Appends needreturn='是' and a hasreturn that is null or differs from 是, so only lines
        /// still to be returned remain. For example, resid='R1' becomes resid='R1' and
        /// needreturn='是' and (...). A caller condition containing OR needs its own parentheses,
        /// because AND binds tighter and would attach the filter to its last part only.
        /// </summary>
        public DataView QueryReturnByCondition(string condition)
        {
            if (condition != null && condition.Length > 0)
            {
                condition += " and needreturn='是' and (hasreturn is null or hasreturn <>'是')";
            }
            else
	        {
                condition = "needreturn='是' and (hasreturn is null or hasreturn <>'是')";
	        }

            return QueryByCondition(condition);
        }
	}
}
