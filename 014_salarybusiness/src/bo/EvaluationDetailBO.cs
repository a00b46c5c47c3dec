/*
 * Reads and writes evaluation detail rows in t_evaluationdetail. QueryBy joins each detail row on
 * objectid to either u_department or v_employeeall, depending on the object type, and appends a
 * caller-supplied WHERE clause. It then sets Chinese captions when IsShowChineseColumnName is set.
 * UpdateValueByItemName inserts or updates one row, keyed by evaluation, object and item name,
 * through the inherited QueryByCondition and UpdateRows. It escapes each key with EscapeSqlValue
 * first.
 */
using System;
using System.Data;
using etier.db;
using etier.util;
namespace salary.business.bo 
{
	public class EvaluationDetailBO : DefaultEvaluationDetailBO, salary.business.bi.EvaluationDetailBI
	{

		public System.Data.DataView QueryBy(string objecttype,string condition)
		{
			System.Data.DataView returnValue=null;
			try
			{
				string sqlText;
                // Only the exact literal "部门考核" takes the department join, where objectid is read
                // as a department id. Any other value, including null, takes the employee branch,
                // where objectid is read as an employee id.
                if (objecttype == "部门考核")
                {
                    sqlText = "SELECT deptname,evaluationdetailid,evaluationid,evaluationdate,objectid,itemname,pelevelvalue,t_evaluationdetail.description FROM t_evaluationdetail left join u_department on t_evaluationdetail.objectid=u_department.deptid";
                    // The condition is placed after WHERE as given. A null or empty condition
                    // returns every detail row.
                    if (condition != null && condition.Length > 0)
                    {
                        sqlText = sqlText + " WHERE " + condition;
                    }

                    returnValue = DBAccessFactory.GetDBAccess().QueryDataView(sqlText, "t_evaluationdetail");
                    if (IsShowChineseColumnName)
                    {
                        // Captions are set by column name, so a column dropped from the SELECT
                        // makes this throw, and the catch then returns null.
                        returnValue.Table.Columns["evaluationdetailid"].Caption = "考核明细编号";
                        returnValue.Table.Columns["evaluationid"].Caption = "考核编号";
                        returnValue.Table.Columns["evaluationdate"].Caption = "考核日期";
                        returnValue.Table.Columns["objectid"].Caption = "对象编号";
                        returnValue.Table.Columns["itemname"].Caption = "项目名称";
                        returnValue.Table.Columns["pelevelvalue"].Caption = "考核值";
                        returnValue.Table.Columns["description"].Caption = "备注";
                        returnValue.Table.Columns["deptname"].Caption = "部门名称";
                    }
                }
                else
                {
                    sqlText = "SELECT deptname,employeeno,employeename,evaluationdetailid,evaluationid,evaluationdate,objectid,itemname,pelevelvalue,t_evaluationdetail.description FROM t_evaluationdetail left join v_employeeall on t_evaluationdetail.objectid=v_employeeall.employeeid";
                    if (condition != null && condition.Length > 0)
                    {
                        sqlText = sqlText + " WHERE " + condition;
                    }

                    returnValue = DBAccessFactory.GetDBAccess().QueryDataView(sqlText, "t_evaluationdetail");
                    if (IsShowChineseColumnName)
                    {
                        returnValue.Table.Columns["evaluationdetailid"].Caption = "考核明细编号";
                        returnValue.Table.Columns["evaluationid"].Caption = "考核编号";
                        returnValue.Table.Columns["evaluationdate"].Caption = "考核日期";
                        returnValue.Table.Columns["objectid"].Caption = "对象编号";
                        returnValue.Table.Columns["itemname"].Caption = "项目名称";
                        returnValue.Table.Columns["pelevelvalue"].Caption = "考核值";
                        returnValue.Table.Columns["description"].Caption = "备注";
                        // This branch adds captions for the two extra columns selected from
                        // v_employeeall, employeeno and employeename.
                        returnValue.Table.Columns["employeeno"].Caption = "员工工号";
                        returnValue.Table.Columns["employeename"].Caption = "员工姓名";
                        returnValue.Table.Columns["deptname"].Caption = "部门名称";
                    }
                }
			}
			catch(Exception ex)
			{
                // Failures are reported through ProcessException and reach the caller only as a
                // null view.
                ProcessException("查询考核明细失败", ex.Message);
				return null;
			}
			return returnValue;
		}

		public bool UpdateValueByItemName(string evaluationid,string objectid,string itemname,decimal newvalue)
		{
			// All three keys are escaped so quotes stay inside the literals. The result is
			// expected to hold zero or one row, and only the first row is touched if more match.
			System.Data.DataView dv_evaluationdetail=QueryByCondition("evaluationid='"+EscapeSqlValue(evaluationid)+"' and itemname='"+EscapeSqlValue(itemname)+"' and objectid='"+EscapeSqlValue(objectid)+"'");
			if (dv_evaluationdetail!=null)
			{
				if (dv_evaluationdetail.Count==0)
				{	
					//增加对象
					DataRowView drv=dv_evaluationdetail.AddNew();					
					// A new row is dated today as a yyyy-MM-dd string, and its description is left
					// unset.
					drv["evaluationdate"]=System.DateTime.Now.ToString("yyyy-MM-dd");
					drv["evaluationid"]=evaluationid;
					drv["itemname"]=itemname;
					drv["pelevelvalue"]=newvalue;
					drv["objectid"]=objectid;
					// EndEdit commits the pending new row into the view's table, so UpdateRows
					// sees it as added.
					drv.EndEdit();
				}
				else
				{
					//修改对象
					dv_evaluationdetail[0]["pelevelvalue"]=newvalue;
					// Only pelevelvalue changes on an existing row; its date and other fields are
					// kept.
					dv_evaluationdetail[0].EndEdit();
				}

				// UpdateRows writes both the added and the modified case. A null view from the
				// query returns false without any write.
				return UpdateRows(dv_evaluationdetail);
			}
			else return false;
		}

		private static string EscapeSqlValue(string value)
		{
			// Doubles each single quote for use inside a quoted SQL literal, e.g. a'b becomes
			// a''b. A null value passes through as null.
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
