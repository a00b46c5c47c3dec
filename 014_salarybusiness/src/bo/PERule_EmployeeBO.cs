/*
 * Manages which employees are assigned to which performance rule, stored as rows keyed by
 * perule_employeeid and read through the v_perule_employee view. SetEmployeeRule replaces the
 * assignments of a set of employees by deleting their existing rows and then inserting one new row
 * per id. CancelEmployeeRule deletes chosen assignment rows. Both build OR-chained WHERE clauses
 * from quote-escaped ids and work through QueryByCondition, DeleteByCondition and InsertRows.
 */
namespace salary.business.bo
{
    using System;
    using etier.business.common;
    using etier.business;
    using salary.business.bi;
    using System.Data;
    using etier.db;
    public class PERule_EmployeeBO : DefaultPERule_EmployeeBO, PERule_EmployeeBI
    {
        #region PERule_EmployeeBI 成员
        /// <summary>
        /// Errors are reported through ProcessException instead of being thrown. If the query
        /// itself fails, the result is null. A null or blank filter selects every assignment.
        /// </summary>
        public override DataView QueryByCondition(string strWhere) {
            DataView dv = null;
            try {
                string strSQL = "SELECT perule_employeeid,peruleid,employeeid,deptname,employeeno,employeename,rulename FROM v_perule_employee";
                if (strWhere != null && strWhere.Length != 0) {
                    strSQL += " WHERE " + strWhere;
                }
                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "t_perule_employee");
                if (IsShowChineseColumnName) {
                    dv.Table.Columns["perule_employeeid"].Caption = "考核规则员工编号";
                    dv.Table.Columns["peruleid"].Caption = "考核规则编号";
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                    dv.Table.Columns["deptname"].Caption = "部门名称";
                    dv.Table.Columns["employeeno"].Caption = "员工工号";
                    dv.Table.Columns["employeename"].Caption = "员工姓名";
                    dv.Table.Columns["rulename"].Caption = "绩效规则名称";
                }
            }
            catch (Exception e) {
                ProcessException("检索数据集失败", e.Message);
            }
            return dv;
        }

        /// <summary>
        /// Replaces rather than adds: all existing rule rows of the listed employees are deleted
        /// first, so afterwards they hold only the rows added here. For ids {"7","9"} the delete
        /// filter is employeeid='7' or employeeid='9'. Null or empty ids, or a failed delete,
        /// return false and nothing is inserted.
        /// </summary>
        public bool SetEmployeeRule(string[] ids, string ruleid)
        {
            if (ids != null && ids.Length > 0)
            {
                string strWhere = "employeeid='" + EscapeLiteral(ids[0]) + "'";
                for (int i = 1; i < ids.Length; i++)
                {
                    strWhere += " or employeeid='" + EscapeLiteral(ids[i]) + "'";
                }
                if (DeleteByCondition(strWhere))
                {
                    // The filter 1=2 matches no row, which gives an empty view that still carries
                    // the table schema, so AddNew can build new rows.
                    DataView dv = QueryByCondition("1=2");
                    for (int i = 0; i < ids.Length; i++)
                    {
                        DataRowView drv = dv.AddNew();
                        drv["employeeid"] = ids[i];
                        drv["peruleid"] = ruleid;
                    }
                    return InsertRows(dv);
                }
            }
            return false;
        }

        public bool CancelEmployeeRule(string[] employeeruleids)
        {
            if (employeeruleids != null && employeeruleids.Length > 0)
            {
                string strWhere = "perule_employeeid='" + EscapeLiteral(employeeruleids[0]) + "'";
                for (int i = 1; i < employeeruleids.Length; i++)
                {
                    strWhere += " or perule_employeeid='" + EscapeLiteral(employeeruleids[i]) + "'";
                }
                return DeleteByCondition(strWhere);
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so that a quote inside a value stays part of the SQL literal;
        /// for example, O'Brien becomes O''Brien. A null value is returned as null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
