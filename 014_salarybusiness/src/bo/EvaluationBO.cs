/*
 * Maintains evaluation records and their detail rows, each holding one item's score (pelevelvalue)
 * for one object within the evaluation identified by IDValue. Every detail operation goes through
 * a new EvaluationDetailBO scoped by the current IDValue. Delete removes details before the
 * evaluation itself, AddObject rebuilds an object's zero-scored rows from the items of the
 * evaluation's account, and Recalculate writes formula results into scores. QueryDetail pivots
 * scores into one row per object with a column per item. IDValue must be set before these calls;
 * only AddObject and DeleteObject check it.
 */
using System;
using System.Data;
using System.Collections;
using salary.business.bi;
using humanresource.business;
using humanresource.business.bi;
using etier.business.common;
using etier.db;
using etier.business;

namespace salary.business.bo
{
	/// <summary>
	/// EvaluationBO 的摘要说明。
	/// </summary>
	public class EvaluationBO : DefaultEvaluationBO, EvaluationBI
	{
        /// <summary>
        /// 转义SQL字符串中的单引号。
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 以方括号引用列别名。
        /// </summary>
        private static string QuoteName(string value)
        {
            // Turns an item name into a bracketed column alias, doubling any closing bracket, e.g.
            // "A]B" becomes "[A]]B]"; null gives "[]".
            return "[" + (value ?? "").Replace("]", "]]") + "]";
        }

        #region Delete

        public override bool Delete()
        {
            //删除数据
            EvaluationDetailBO edBO = new EvaluationDetailBO();
            // Detail rows are removed first, matched on the unquoted IDValue; base.Delete runs
            // afterwards whatever that delete returns.
            edBO.DeleteByCondition("evaluationid=" + IDValue);

            return base.Delete();
        }
        #endregion
        #region AddObject

        /// <summary>
        /// 增加考核对象
        /// </summary>
        public bool AddObject(string objectid)
        {
            if (IDValue == null || IDValue.Length == 0)
            {
                ProcessException("增加考核对象失败", "没有指定考核！");
                return false;
            }

            // The account id decides which items get rows, so the record is loaded when it is not
            // yet in memory.
            if (EVALUATIONACCOUNTID == null || EVALUATIONACCOUNTID.Length == 0)
            {
                this.Retrieve();
            }

            EvaluationDetailBO edBO = new EvaluationDetailBO();
            EvaluationItemBO eiBO = new EvaluationItemBO();
            // Existing rows for this object are deleted so a repeat call resets its scores; if the
            // delete fails, nothing is inserted.
            if (edBO.DeleteByCondition("evaluationid=" + IDValue + " and objectid='" + EscapeSql(objectid) + "'"))//删除原来的数据
            {
                DataView dv = eiBO.QueryItemByAccountID(this.EVALUATIONACCOUNTID);
                DataView dvddetail = edBO.QueryByCondition("1=2");

                for (int i = 0; i < dv.Count; i++)
                {
                    // One row per item of the account, dated today, with score 0.
                    DataRowView drNew = dvddetail.AddNew();
                    drNew["evaluationdate"] = DateTime.Now.ToString("yyyy-MM-dd");
                    drNew["evaluationid"] = IDValue;
                    drNew["itemname"] = dv[i]["itemname"].ToString();
                    drNew["objectid"] = objectid;
                    drNew["pelevelvalue"] = "0";
                    drNew.EndEdit();
                }

                return edBO.InsertRows(dvddetail);
            }
            return false;
        }
        #endregion

        #region DeleteObject
        /// <summary>
        /// 删除考核对象
        /// </summary>
        public bool DeleteObject(string objectid)
        {
            if (IDValue == null || IDValue.Length == 0)
            {
                ProcessException("删除考核对象失败", "没有指定考核！");
                return false;
            }

            EvaluationDetailBO edBO = new EvaluationDetailBO();
            return edBO.DeleteByCondition("evaluationid=" + IDValue + " and objectid='" + EscapeSql(objectid) + "'");
        }
        #endregion

        #region Recalculate

        /// <summary>
        /// 重新计算
        /// </summary>
        public bool Recalculate(String[] objectids, ArrayList items, ArrayList formulars)
        {
            try
            {
                EvaluationDetailBO edBO = new EvaluationDetailBO();
                string strWhere = "evaluationid=" + this.IDValue;
                // When object ids are given, each object's score for every listed item is first
                // reset to 0 and the formulas are limited to those objects; with none given,
                // formulas run over every object of the evaluation without the reset.
                if (objectids != null && objectids.Length > 0)
                {
                    string strObject = "";
                    for (int i = 0; i < objectids.Length; i++)
                    {
                        strObject = strObject + "'" + EscapeSql(objectids[i]) + "',";
                        //清空原来的数据
                        for (int j = 0; j < items.Count; j++)
                        {
                            edBO.UpdateValueByItemName(IDValue, objectids[i].ToString(), items[j].ToString(), 0);
                        }
                    }
                    
                    // Drops the trailing comma, e.g. ids a and b give "'a','b'".
                    strObject = strObject.Substring(0, strObject.Length - 1);
                    strWhere = strWhere + " and objectid in(" + strObject + ")";
                }
 
                for (int j = 0; j < items.Count; j++)
                {
                    // formulars is read by the same index as items, so it needs at least
                    // items.Count entries; an empty formula skips that item.
                    if (formulars[j] != null && formulars[j].ToString().Length > 0)
                    {
                        // The formula is spliced in as an SQL expression, and the update runs
                        // against v_evaluationdetail for one item name at a time.
                        string strSql="update v_evaluationdetail set pelevelvalue=(" + formulars[j] + ") where itemname='" + EscapeSql(Convert.ToString(items[j])) + "' and " + strWhere;
                        DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                ProcessException("重新计算失败", e.Message);
                return false;
            }
        }
        #endregion

        #region QueryDetail
        /// <summary>
        /// 查询考核明细
        /// </summary>
        /// <param name="items"></param>
        public DataView QueryDetail(string[] items, string objecttype, string deptcondition)
        {
            if (items == null || items.Length == 0)
            {
                ProcessException("查询考核明细失败", "考核项目不能为空！");
                return null;
            }

            try
            {
                // Pivots detail rows: each item becomes a column summing pelevelvalue only over
                // rows with that item name, grouped by object, so items A and B give objectid, [A]
                // and [B] per object; {0} takes the columns for the second and later items and {1}
                // an extra filter.
                string strSql = "select objectid,sum(case itemname when '" + EscapeSql(items[0]) + "' then pelevelvalue else 0 end) as " + QuoteName(items[0]) + "{0}  from t_evaluationdetail a where evaluationid=" + this.IDValue + "{1} group by objectid";
                string strItem="";
                for(int i=1;i<items.Length;i++)
                {
                    strItem=strItem+",sum(case itemname when '" + EscapeSql(items[i]) + "' then pelevelvalue else 0 end) as " + QuoteName(items[i]);
                }
                
                strSql=strSql.Replace("{0}",strItem);

                // For the department evaluation type the objects are department ids, so the
                // filter's deptid is renamed to objectid and department names are joined from
                // u_department.
                if (objecttype == "部门考核")
                {
                    strItem = "";
                    if (deptcondition != null && deptcondition.Length > 0)
                    {
                        strItem = " and " + deptcondition.Replace("deptid","objectid");
                    }
                    strSql = strSql.Replace("{1}", strItem);

                    strSql = "select c.deptname as 部门名称,b.* from (" + strSql + ") b left join u_department c on b.objectid=c.deptid";
                }
                else
                {

                    // Otherwise objects are treated as employees: the filter picks employee ids
                    // from t_employee, and department, number and name come from v_employeeall.
                    strItem = "";
                    if (deptcondition != null && deptcondition.Length > 0)
                    {
                        strItem = " and objectid in(select employeeid from t_employee where " + deptcondition + ")";
                    }
                    strSql = strSql.Replace("{1}", strItem);

                    strSql = "select c.deptname as 部门名称,c.employeeno as 员工工号,c.employeename as 员工姓名,b.* from (" + strSql + ") b left join v_employeeall c on b.objectid=c.employeeid";

                }
                DataView dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "evaluationdetail");
                // Only objectid gets a caption; the item columns keep their item names as
                // headings.
                dv.Table.Columns["objectid"].Caption = "对象编号";
                return dv;
            }
            catch (Exception e)
            {
                ProcessException("查询考核明细失败", e.Message);
                return null;
            }
        }
        #endregion

	}

}
