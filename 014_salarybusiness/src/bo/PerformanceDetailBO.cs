/*
 * Handles single performance detail entries, each a scored entry for one item of one employee,
 * carrying an audit status. Audit and UnAudit switch the status and save it. They then recompute
 * the item total with GetPEItemValue, as the weighted sum of the employee's audited details for
 * that month, and write it into the monthly sheet through UpdatePerformanceItem. The query methods
 * narrow details by date range, by audit status and by the items a role is linked to. Audited
 * details cannot be deleted.
 */
namespace salary.business.bo
{
    using System;
    using System.Collections.Generic;
    using etier.business.common;
    using etier.business;
    using salary.business.bi;
    using System.Data;
    using etier.db;

    public class PerformanceDetailBO:DefaultPerformanceDetailBO, PerformanceDetailBI
    {
        PerformanceBI _performancebi = ABOFactory.BOFactory.GetPerformanceBI();
        PEItemBI _peitembi = ABOFactory.BOFactory.GetPEItemBI();
        Role_peitemBI _role_peitembi = ABOFactory.BOFactory.GetRole_peitemBI();
        /// <summary>
        /// Errors from the performance and item objects go to a handler with an empty body, so this
        /// class does not pass them on. _role_peitembi is not subscribed.
        /// </summary>
        public PerformanceDetailBO()
        {
            _performancebi.FireBusinessError += bi_FireBusinessError;
            _peitembi.FireBusinessError += bi_FireBusinessError;
        }

        #region PerformanceDetailBI 成员

        /// <summary>
        /// The return value of UpdatePerformanceItem is not checked, so true only means the status
        /// change was saved.
        /// </summary>
        public bool Audit()
        {
            if (Retrieve())
            {
                STATUS = "已审核";
                if (Update())
                {
                    // Drops the last three characters of the detail date, so a date in yyyy-MM-dd
                    // form yields the yyyy-MM month key used by the performance sheet.
                    string month = this.PERFORMANCEDATE.Substring(0, this.PERFORMANCEDATE.Length - 3);
                    _performancebi.UpdatePerformanceItem(month, this.EMPLOYEEID, this.PEITEMID, GetPEItemValue(month, this.EMPLOYEEID, this.PEITEMID));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// GetPEItemValue sums audited details only, so recalculating after un-auditing removes
        /// this detail's contribution from the item total.
        /// </summary>
        public bool UnAudit()
        {
            if (Retrieve())
            {
                STATUS = "未审核";
                if (Update())
                {
                    string month = this.PERFORMANCEDATE.Substring(0, this.PERFORMANCEDATE.Length - 3);
                    _performancebi.UpdatePerformanceItem(month, this.EMPLOYEEID, this.PEITEMID, GetPEItemValue(month, this.EMPLOYEEID, this.PEITEMID));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Both bounds are quote-escaped string comparisons on performancedate. The condition is
        /// appended verbatim.
        /// </summary>
        public DataView QueryDetails(string dateFrom, string dateTo, string condition)
        {
            string where = "{0}>='{1}' and {0}<='{2}'";
            where = where.Replace("{0}", "performancedate"); where = where.Replace("{1}", EscapeSql(dateFrom)); where = where.Replace("{2}", EscapeSql(dateTo));
            if (condition != null && condition.Length != 0)
            {
                where += " and " + condition;
            }
            return QueryByCondition(where);
        }

        public DataView QueryUnauditDetails(string roleid)
        {
            // In SQL, NOT applied to a NULL status yields unknown, so rows without a status are
            // added explicitly.
            string condition = "(not status='已审核' or status is null)";
            DataView dvRolePeItem = _role_peitembi.QueryByCondition("roleid='" + EscapeSql(roleid) + "'");
            // When the role has no item rows, no item filter is added and every unaudited detail
            // is returned. The peitemid values are written without quotes, for example peitemid in
            // (2,5).
            if (dvRolePeItem.Count > 0)
            {
                condition += " and peitemid in (";
                for (int i = 0; i < dvRolePeItem.Count; i++)
                {
                    condition += dvRolePeItem[i]["peitemid"].ToString() + ",";
                }
                condition = condition.Remove(condition.Length - 1, 1);
                condition += ")";
            }
            return QueryByCondition(condition);
        }

        /// <summary>
        /// Combines the caller's condition, the audited status with the role's item list, and the
        /// date range, in that order.
        /// </summary>
        public DataView QueryAuditDetails(string roleid, string dateFrom, string dateTo, string condition)
        {
            string reqstatus = "status='已审核'";
            DataView dvRolePeItem = _role_peitembi.QueryByCondition("roleid='" + EscapeSql(roleid) + "'");
            if (dvRolePeItem.Count > 0)
            {
                reqstatus += " and peitemid in (";
                for (int i = 0; i < dvRolePeItem.Count; i++)
                {
                    reqstatus += dvRolePeItem[i]["peitemid"].ToString() + ",";
                }
                reqstatus = reqstatus.Remove(reqstatus.Length - 1, 1);
                reqstatus += ")";
            }
            string date = " and {0}>='{1}' and {0}<='{2}'";
            date = date.Replace("{0}", "performancedate"); date = date.Replace("{1}", EscapeSql(dateFrom)); date = date.Replace("{2}", EscapeSql(dateTo));
            if (condition != null && condition.Length != 0)
            {
                condition = condition + " and " + reqstatus + date;
            }
            else
            {
                condition = reqstatus + date;
            }
            return QueryByCondition(condition);
        }

        /// <summary>
        /// Returns the audited total of one item for an employee in a month, matching detail dates
        /// that start with the month text. Each pelevelvalue is multiplied by weighted, and a NULL
        /// weight counts as 1. For example, values 5 and 3 with weights NULL and 2 give 5 + 6 = 11.
        /// </summary>
        public decimal GetPEItemValue(string month, string employeeid, string peitemid)
        {
            decimal result = 0;
            try
            {
                string strWhere = "{0} like '{2}%' and {3}='{4}' and {5}={6} and {7}='{8}'";
                strWhere = strWhere.Replace("{0}", "performancedate");
                strWhere = strWhere.Replace("{2}", month);
                strWhere = strWhere.Replace("{3}", "employeeid");
                strWhere = strWhere.Replace("{4}", employeeid);
                strWhere = strWhere.Replace("{5}", "peitemid");
                strWhere = strWhere.Replace("{6}", peitemid);
                strWhere = strWhere.Replace("{7}", "status");
                strWhere = strWhere.Replace("{8}", "已审核");
                string strSQL = "SELECT SUM(pelevelvalue*(case when(weighted is null) then (1) else (weighted) end)) FROM v_performancedetail WHERE " + strWhere;
                object[] obj = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
                // With no matching rows, SUM yields NULL. If that value comes back as an empty
                // string, the result stays 0. After an exception the result is also 0.
                if (obj != null && obj[0].ToString().Length != 0)
                {
                    result = decimal.Parse(obj[0].ToString());
                }
            }
            catch (Exception e)
            {
                ProcessException("检索单条记录失败", e.Message);
            }
            return result;
        }
        /// <summary>
        /// Errors are reported through ProcessException rather than thrown. A failed query returns
        /// null.
        /// </summary>
        public override DataView QueryByCondition(string strWhere) {
            DataView dv = null;
            try
            {
                string strSQL = "SELECT performancedetailid,deptname, performancedate,employeeno,employeename,itemname,pesubitemname,pelevelname,pelevelvalue,islinked,status, description FROM v_performancedetail";
                if (strWhere != null && strWhere.Length != 0)
                {
                    strSQL += " WHERE " + strWhere;
                }
                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "t_performancedetail");
                if (IsShowChineseColumnName) {
                    dv.Table.Columns["performancedetailid"].Caption = "考核明细编号";
                    dv.Table.Columns["deptname"].Caption = "部门名称";
                    dv.Table.Columns["performancedate"].Caption = "考核日期";
                    dv.Table.Columns["employeeno"].Caption = "员工工号";
                    dv.Table.Columns["employeename"].Caption = "员工姓名";
                    dv.Table.Columns["itemname"].Caption = "考核项目名称";
                    dv.Table.Columns["pesubitemname"].Caption = "考核小项名称";
                    dv.Table.Columns["pelevelname"].Caption = "责任级别";
                    dv.Table.Columns["pelevelvalue"].Caption = "考核分值";
                    dv.Table.Columns["islinked"].Caption = "是否连带";
                    dv.Table.Columns["status"].Caption = "状态";
                    dv.Table.Columns["description"].Caption = "备注";
                }
            }
            catch (Exception e)
            {
                ProcessException("检索数据集失败", e.Message);
            }
            return dv;
        }

        /// <summary>
        /// An audited detail is refused with an error and the method returns false. Otherwise the
        /// base delete runs.
        /// </summary>
        public override bool Delete() {
            if (Retrieve()) {
                if (STATUS == "已审核") {
                    ProcessException("删除失败", "已经审核的记录不能删除！");
                } else {
                    return base.Delete();
                }
            }
            return false;
        }

        private void bi_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
        }

        /// <summary>
        /// Doubles single quotes in values that are placed inside quoted SQL literals. A null value
        /// is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        #endregion
    }
}
