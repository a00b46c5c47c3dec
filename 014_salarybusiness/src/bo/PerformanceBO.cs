/*
 * Keeps a monthly performance sheet with one row per employee per month. Its score columns are
 * named peitemNN, where NN is the item's zero-based position, in two digits, within the full item
 * list returned by _itembi.QueryByCondition(null). Every method rebuilds this mapping from that
 * list, so the list's row order ties each column to an item. The query methods select all, soft,
 * hard or rule-specific item columns from v_performance and caption them with item names. AddMonth
 * and AddEmployee insert zero-filled rows, and CalculatePerformance then fills the computed items
 * by running each item's SQL formula as an UPDATE. Errors go through ProcessException and come
 * back as null or false results.
 */
namespace salary.business.bo
{
    using System;
    using System.Collections;
    using System.Data;
    using salary.business.bi;
    using etier.business;
    using humanresource.business.bi;
    using humanresource.business;
    using etier.business.common;
    using etier.db;

    public class PerformanceBO : DefaultPerformanceBO, PerformanceBI
    {
        /// <summary>
        /// The item archive. Its row order defines the peitemNN column names used throughout this
        /// class.
        /// </summary>
        PEItemBI _itembi = ABOFactory.BOFactory.GetPEItemBI();
        /// <summary>
        /// 员工业务接口
        /// </summary>
        EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
        /// <summary>
        /// Used only by QueryPerformanceByRuleID, to find the employees and items assigned to a
        /// rule.
        /// </summary>
        PERule_EmployeeBI _ruleemployeebi = ABOFactory.BOFactory.GetPERule_EmployeeBI();
        PERule_PEItemBI _ruleitembi = ABOFactory.BOFactory.GetPERule_PEItemBI();
        /// <summary>
        /// Errors raised by the item and employee objects are reported again through this object's
        /// ProcessException via bi_FireBusinessError. The two rule objects are not subscribed.
        /// </summary>
        public PerformanceBO()
        {
            _itembi.FireBusinessError += bi_FireBusinessError;
            _employeebi.FireBusinessError += bi_FireBusinessError;
        }
        #region PerformanceBI 成员

        /// <summary>
        /// Returns every item column for a month range. The condition is appended verbatim as extra
        /// SQL, joined with "and".
        /// </summary>
        public DataView QueryPerformance(string monthfrom, string monthto, string condition)
        {
            if (monthfrom == null || monthfrom.Length == 0)
            {
                ProcessException("查询员工考核失败", "请选择员工考核月份！");
                return null;
            }
            // Months are compared with String.CompareTo, so they must share one sortable text
            // format. A null monthto, or one earlier than monthfrom, is replaced by monthfrom,
            // which turns the query into a single-month query.
            if (monthfrom.CompareTo(monthto) > 0)
            {
                monthto = monthfrom;
            }
            string strWhere = "performancedate>='" + monthfrom.Replace("'", "''") + "' and performancedate<='" + monthto.Replace("'", "''") + "'";
            if (condition != null && condition.Length != 0)
            {
                strWhere += " and " + condition;
            }
            DataView dvpeitem = null;
            dvpeitem = _itembi.QueryByCondition(null);//所有的项目档案
            try
            {
                string peitemfield = "";
                if (dvpeitem != null)
                {
                    // With three items this yields "peitem00,peitem01,peitem02,". The trailing
                    // comma is absorbed by the description column that follows in the SELECT. An
                    // empty archive selects no item columns.
                    for (int i = 0; i < dvpeitem.Count; i++)
                    {
                        peitemfield += "peitem" + i.ToString("00") + ",";
                    }
                }
                else
                {
                    ProcessException("查询员工考核失败", "请先配置好考核项目！");
                    return null;
                }
                string strSQL = "SELECT performanceid,performancedate, deptname, employeeid, employeeno, employeename," + peitemfield + " description FROM v_performance";
                if (strWhere != null && strWhere.Length != 0)
                {
                    strSQL += " WHERE " + strWhere;
                }
                // The view must expose a peitemNN column for every archive position. Otherwise the
                // query or the caption loop throws, and the catch block returns null.
                DataView dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "v_performance");
                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns["performanceid"].Caption = "考核编号";
                    dv.Table.Columns["performancedate"].Caption = "考核月份";
                    dv.Table.Columns["deptname"].Caption = "部门名称";
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                    dv.Table.Columns["employeeno"].Caption = "员工工号";
                    dv.Table.Columns["employeename"].Caption = "员工姓名";
                    for (int i = 0; i < dvpeitem.Count; i++)
                    {
                        // Column i is captioned with the name of item i, the same item that
                        // produced the column name above.
                        dv.Table.Columns["peitem" + i.ToString("00")].Caption = dvpeitem[i]["itemname"].ToString();
                    }
                    dv.Table.Columns["description"].Caption = "备注";
                }
                return dv;
            }
            catch (Exception e)
            {
                ProcessException("查询员工考核失败", e.Message); return null;
            }

        }

        /// <summary>
        /// 根据考核规则查询考核结果
        /// </summary>
        /// <param name="ruleid"></param>
        /// <param name="monthfrom"></param>
        /// <param name="monthto"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataView QueryPerformanceByRuleID(string ruleid, string monthfrom, string monthto, string condition)
        {
            // With no rule given, the method falls back to the hard items only, not to every item
            // as QueryPerformance would.
            if (ruleid == null || ruleid.Length == 0)
            {
                return QueryHardPerformance(monthfrom, monthto, condition);
            }
            // The ruleid is inserted without quotes, so it has to be a numeric id. Both the rule's
            // item list and its employee list must be non-empty, or the query is refused.
            DataView dvruleitem = _ruleitembi.QueryByCondition("peruleid=" + ruleid);//绩效规则项目。
            DataView dvruleemployee = _ruleemployeebi.QueryByCondition("peruleid=" + ruleid);//绩效规则员工列表。
            if (dvruleitem == null || dvruleitem.Count == 0)
            {
                ProcessException("查询员工考核失败", "考核规则当中没有选择考核项目！");
                return null;
            }
            if (dvruleemployee == null || dvruleemployee.Count == 0)
            {
                ProcessException("查询员工考核失败", "没有分配员工到考核规则！");
                return null;
            }
            if (monthfrom == null || monthfrom.Length == 0)
            {
                ProcessException("查询员工考核失败", "请选择员工考核月份！");
                return null;
            }
            if (monthfrom.CompareTo(monthto) > 0)
            {
                monthto = monthfrom;
            }
            string strWhere = "performancedate>='" + monthfrom.Replace("'", "''") + "' and performancedate<='" + monthto.Replace("'", "''") + "'";
            if (condition != null && condition.Length != 0)
            {
                strWhere += " and " + condition;
            }
            DataView dvpeitem = null;
            dvpeitem = _itembi.QueryByCondition(null);//所有的项目档案
            try
            {
                // These are parallel lists: peitemfield[k] is a column name and peitemname[k] is
                // its caption.
                ArrayList peitemfield = new ArrayList();
                ArrayList peitemname = new ArrayList();
                string peitemfieldsel = "";
                if (dvpeitem != null)
                {
                    for (int i = 0; i < dvpeitem.Count; i++)
                    {
                        // Filters the rule's items down to this archive item. Because the index i
                        // comes from the full archive rather than from a count of matches, column
                        // names stay aligned with the peitemNN layout. If the rule uses only the
                        // second and fifth archive items, the selection is peitem01,peitem04.
                        dvruleitem.RowFilter = "peitemid=" + dvpeitem[i]["peitemid"];
                        if (dvruleitem.Count >= 1)
                        {
                            string selname = "peitem" + i.ToString("00");
                            peitemfieldsel += selname + ",";
                            peitemfield.Add(selname);
                            peitemname.Add(dvpeitem[i]["itemname"]);
                        }
                    }
                }
                else
                {
                    ProcessException("查询员工考核失败", "请先配置好考核项目！");
                    return null;
                }
                string strSQL = "SELECT performanceid,performancedate, deptname, employeeid, employeeno, employeename," + peitemfieldsel + " description FROM v_performance";

                if (strWhere == null || strWhere.Length == 0)
                {
                    strWhere = "1=1";
                }
                // With employees 3 and 8, this loop produces " and employeeid in ('3','8',". The
                // last comma is then removed and ")" closes the list.
                string selwhere = " and employeeid in (";
                for (int i = 0; i < dvruleemployee.Count; i++)
                {
                    selwhere += "'" + dvruleemployee[i]["employeeid"] + "',";
                }
                strSQL += " WHERE " + strWhere + selwhere.Remove(selwhere.Length - 1, 1) + ")";
                // The table name carries the rule id, so views for different rules get distinct
                // table names.
                DataView dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "v_performance" + ruleid);
                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns["performanceid"].Caption = "考核编号";
                    dv.Table.Columns["performancedate"].Caption = "考核月份";
                    dv.Table.Columns["deptname"].Caption = "部门名称";
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                    dv.Table.Columns["employeeno"].Caption = "员工工号";
                    dv.Table.Columns["employeename"].Caption = "员工姓名";
                    for (int i = 0; i < peitemfield.Count; i++)
                    {
                        dv.Table.Columns[peitemfield[i].ToString()].Caption = peitemname[i].ToString();
                    }
                    dv.Table.Columns["description"].Caption = "备注";
                }
                return dv;
            }
            catch (Exception e)
            {
                ProcessException("查询员工考核失败", e.Message); return null;
            }

        }

        #region 软性考核项目
        /// <summary>
        /// 返回月份的软性考核结果
        /// </summary>
        /// <param name="monthFrom">起始月份</param>
        /// <param name="monthTo">截止月份</param>
        /// <param name="condition">条件</param>
        /// <returns></returns>
        public DataView QuerySoftPerformance(string monthFrom, string monthTo, string condition)
        {
            // Unlike QueryPerformance, both months are required and they are never swapped, so a
            // reversed range matches no rows. Only items whose itemclass equals the soft-item
            // literal are selected, and each is still named by its position in the full archive.
            if (monthFrom == null || monthFrom.Length == 0 || monthTo == null || monthTo.Length == 0)
            {
                ProcessException("查询员工考核失败", "请选择员工考核月份！");
                return null;
            }
            string strWhere = "performancedate<='" + monthTo.Replace("'", "''") + "' and performancedate>='" + monthFrom.Replace("'", "''") + "'";
            if (condition != null && condition.Length != 0)
            {
                strWhere += " and " + condition;
            }
            DataView dvpeitem = null;
            dvpeitem = _itembi.QueryByCondition(null);//所有的项目档案
            try
            {
                string peitemfield = "";
                if (dvpeitem != null)
                {
                    for (int i = 0; i < dvpeitem.Count; i++)
                    {
                        // Equals on the cell object matches only when itemclass holds an equal
                        // string. A DBNull cell never matches, so that item is skipped.
                        if (dvpeitem[i]["itemclass"].Equals("软考核项目"))
                            peitemfield += "peitem" + i.ToString("00") + ",";
                    }
                }
                else
                {
                    ProcessException("查询员工考核失败", "请先配置好考核项目！");
                    return null;
                }
                string strSQL = "SELECT performanceid,performancedate,deptname, employeeid, employeeno, employeename," + peitemfield + " description FROM v_performance";
                if (strWhere != null && strWhere.Length != 0)
                {
                    strSQL += " WHERE " + strWhere;
                }
                DataView dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "v_performance");
                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns["performanceid"].Caption = "考核编号";
                    dv.Table.Columns["performancedate"].Caption = "考核月份";
                    dv.Table.Columns["deptname"].Caption = "部门名称";
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                    dv.Table.Columns["employeeno"].Caption = "员工工号";
                    dv.Table.Columns["employeename"].Caption = "员工姓名";
                    for (int i = 0; i < dvpeitem.Count; i++)
                    {
                        // The same filter as the column list above, so only the selected columns
                        // are captioned and no missing column is looked up.
                        if (dvpeitem[i]["itemclass"].Equals("软考核项目"))
                            dv.Table.Columns["peitem" + i.ToString("00")].Caption = dvpeitem[i]["itemname"].ToString();
                    }
                    dv.Table.Columns["description"].Caption = "备注";
                }
                return dv;
            }
            catch (Exception e)
            {
                ProcessException("查询员工考核失败", e.Message); return null;
            }
        }
        #endregion
        #region 硬性考核项目
        /// <summary>
        /// 返回月份的硬性考核结果
        /// </summary>
        /// <param name="monthFrom">起始月份</param>
        /// <param name="monthTo">截止月份</param>
        /// <param name="condition">条件</param>
        /// <returns></returns>
        public DataView QueryHardPerformance(string monthFrom, string monthTo, string condition)
        {
            // Works like QuerySoftPerformance but selects items whose itemclass is the hard-item
            // literal. QueryPerformanceByRuleID also calls it when no rule is given.
            if (monthFrom == null || monthFrom.Length == 0 || monthTo == null || monthTo.Length == 0)
            {
                ProcessException("查询员工考核失败", "请选择员工考核月份！");
                return null;
            }
            string strWhere = "performancedate<='" + monthTo.Replace("'", "''") + "' and performancedate>='" + monthFrom.Replace("'", "''") + "'";
            if (condition != null && condition.Length != 0)
            {
                strWhere += " and " + condition;
            }
            DataView dvpeitem = null;
            dvpeitem = _itembi.QueryByCondition(null);//所有的项目档案
            try
            {
                string peitemfield = "";
                if (dvpeitem != null)
                {
                    for (int i = 0; i < dvpeitem.Count; i++)
                    {
                        if (dvpeitem[i]["itemclass"].Equals("硬考核项目"))
                            peitemfield += "peitem" + i.ToString("00") + ",";
                    }
                }
                else
                {
                    ProcessException("查询员工考核失败", "请先配置好考核项目！");
                    return null;
                }
                string strSQL = "SELECT performanceid,performancedate,deptname, employeeid, employeeno, employeename," + peitemfield + " description FROM v_performance";
                if (strWhere != null && strWhere.Length != 0)
                {
                    strSQL += " WHERE " + strWhere;
                }
                DataView dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "v_performance");
                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns["performanceid"].Caption = "考核编号"; 
                    dv.Table.Columns["performancedate"].Caption = "考核月份";
                    dv.Table.Columns["deptname"].Caption = "部门名称";
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                    dv.Table.Columns["employeeno"].Caption = "员工工号";
                    dv.Table.Columns["employeename"].Caption = "员工姓名";
                    for (int i = 0; i < dvpeitem.Count; i++)
                    {
                        if (dvpeitem[i]["itemclass"].Equals("硬考核项目"))
                            dv.Table.Columns["peitem" + i.ToString("00")].Caption = dvpeitem[i]["itemname"].ToString();
                    }
                    dv.Table.Columns["description"].Caption = "备注";
                }
                return dv;
            }
            catch (Exception e)
            {
                ProcessException("查询员工考核失败", e.Message); return null;
            }
        }
        #endregion

        /// <summary>
        /// Opens a month by inserting one row for each employee returned by the employee object,
        /// with every peitem column set to 0. It then runs CalculatePerformance for the whole
        /// month. If the month already has any row, it fails without writing anything.
        /// </summary>
        public bool AddMonth(string month)
        {
            if (IsExistingMonth(month))
            {
                ProcessException("新开月份考核记录失败", "月份" + month + "的考核记录已经存在！"); return false;
            }
            DataView dvemployee = QueryByCondition("1=2");
            DataView dvemp = _employeebi.QueryByCondition(null);
            for (int i = 0; i < dvemp.Count; i++)
            {
                DataRowView addRow = dvemployee.AddNew();
                addRow["description"] = "";
                addRow["employeeid"] = dvemp[i]["employeeid"];
                addRow["performancedate"] = month;
                for (int j = 0; j < dvemployee.Table.Columns.Count; j++)
                {
                    string columnname = dvemployee.Table.Columns[j].ColumnName;
                    // Matches any column whose name starts with "peitem", so the zero-filling
                    // follows the columns of the schema rather than the item archive.
                    if (columnname.IndexOf("peitem") == 0)
                    {
                        addRow[columnname] = 0;
                    }
                }
            }
            // The && short-circuits, so calculation runs only after a successful insert. A
            // calculation failure returns false even though InsertRows has already succeeded.
            return this.InsertRows(dvemployee) && CalculatePerformance(month, null);
        }

        /// <summary>
        /// The single-employee counterpart of AddMonth. It refuses blank arguments, and it refuses
        /// an employee who already has a row for the month.
        /// </summary>
        public bool AddEmployee(string employeeid, string month)
        {
            if (employeeid == null || employeeid.Length == 0 || month == null || month.Length == 0)
            {
                ProcessException("新开员工考核失败", "员工编号或者月份不能为空！");
                return false;
            }
            if (IsExistingEmployee(employeeid, month))
            {
                ProcessException("新开员工失败", month + "月份此员工已经开了考核记录！");
                return false;
            }
            DataView dvemployee = QueryByCondition("1=2");
            DataRowView addRow = dvemployee.AddNew();
            addRow["description"] = "";
            addRow["employeeid"] = employeeid;
            addRow["performancedate"] = month;
            for (int j = 0; j < dvemployee.Table.Columns.Count; j++)
            {
                string columnname = dvemployee.Table.Columns[j].ColumnName;
                if (columnname.IndexOf("peitem") == 0)
                {
                    addRow[columnname] = 0;
                }
            }
            if (InsertRows(dvemployee))
            {
                // Limits the calculation to the new employee's row, so the other rows of the month
                // are not recomputed.
                string cond = "employeeid='" + employeeid + "'";
                return CalculatePerformance(month, cond);
            }
            return false;
        }

        /// <summary>
        /// Deletes every performance row of the month, and only when at least one such row exists.
        /// </summary>
        public bool DeleteMonth(string month)
        {
            if (!IsExistingMonth(month))
            {
                ProcessException("删除月份考核记录失败", "月份" + month + "的考核记录不存在！");
                return false;
            }
            return DeleteByCondition("performancedate='" + month + "'");
        }

        /// <summary>
        /// Recomputes each item whose itemclass is the computed-item literal and whose dbformular
        /// is not empty. It executes one UPDATE per item over the month's rows that match the
        /// condition. An empty item archive counts as success.
        /// </summary>
        public bool CalculatePerformance(string month, string condition)
        {
            if (month == null || month.Length == 0)
            {
                ProcessException("计算员工考核失败", "请选择需要计算的考核月份！");
                return false;
            }
            string strWhere = "performancedate='" + month + "'";
            if (condition != null && condition.Length != 0)
            {
                strWhere = strWhere + " and " + condition;
            }
            DataView dvpeitem = _itembi.QueryByCondition(null);
            if (dvpeitem != null && dvpeitem.Count > 0)
            {
                try
                {
                    for (int i = 0; i < dvpeitem.Count; i++)
                    {

                        if (dvpeitem[i]["itemclass"].ToString() == "计算项目")
                        {
                            // The formula writes into the column for the item's archive position;
                            // for example, the fourth item updates peitem03.
                            string pefield = "peitem" + i.ToString("00");
                            string dbf = dvpeitem[i]["dbformular"].ToString();
                            if (dbf.Length != 0)
                            {
                                // The CASE stores 0 wherever the formula yields NULL.
                                // String.Replace substitutes every occurrence, so both {1} slots
                                // receive the formula. dbformular is raw SQL inside an UPDATE of
                                // v_performance, so it can use that view's columns.
                                string strexec = "update v_performance set {0}=(CASE WHEN (({1}) is null) THEN (0) ELSE ({1}) END) where {2}";
                                strexec = strexec.Replace("{0}", pefield);
                                strexec = strexec.Replace("{1}", dbf);
                                strexec = strexec.Replace("{2}", strWhere);                                
                                // Statements run one at a time in archive order. A formula that
                                // reads another computed column sees the value written earlier in
                                // this pass when that item comes first.
                                DBAccessFactory.GetDBAccess().ExecNonQuery(strexec);
                            }
                        }
                    }
                    return true;
                }
                catch (Exception e)
                {
                    ProcessException("计算考核失败", e.Message);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Works like CalculatePerformance but only for computed items whose itemname appears in
        /// itemnames. A null or empty list recalculates all of them. Unlike CalculatePerformance,
        /// an empty item archive is reported as an error and returns false.
        /// </summary>
        public bool RecalculateItem(string month, string condition, ArrayList itemnames)
        {
            if (month == null || month.Length == 0)
            {
                ProcessException("重新计算考核失败", "请选择考核的月份！");
                return false;
            }
            if (itemnames == null || itemnames.Count == 0)
            {
                return CalculatePerformance(month, condition);
            }
            string strWhere = "performancedate='" + month + "'";
            if (condition != null && condition.Length != 0)
            {
                strWhere = strWhere + " and " + condition;
            }
            DataView dvpeitem = _itembi.QueryByCondition(null);
            if (dvpeitem != null && dvpeitem.Count > 0)
            {
                try
                {
                    for (int i = 0; i < dvpeitem.Count; i++)
                    {

                        // ArrayList.IndexOf compares with Equals, so names must match exactly,
                        // including case.
                        if (dvpeitem[i]["itemclass"].ToString() == "计算项目" && itemnames.IndexOf(dvpeitem[i]["itemname"].ToString()) >= 0)
                        {
                            string pefield = "peitem" + i.ToString("00");
                            string dbf = dvpeitem[i]["dbformular"].ToString();
                            if (dbf.Length != 0)
                            {
                                string strexec = "update v_performance set {0}=(CASE WHEN (({1}) is null) THEN (0) ELSE ({1}) END) where {2}";
                                strexec = strexec.Replace("{0}", pefield);
                                strexec = strexec.Replace("{1}", dbf);
                                strexec = strexec.Replace("{2}", strWhere);
                                DBAccessFactory.GetDBAccess().ExecNonQuery(strexec);
                            }
                        }
                    }
                    return true;
                }
                catch (Exception e)
                {
                    ProcessException("重新计算考核失败", e.Message);
                    return false;
                }
            }
            else
            {
                ProcessException("重新计算考核失败", "此规则没有考核项目！");
                return false;
            }
        }

        /// <summary>
        /// Sets one item score of one employee for one month in t_performance. If the employee has
        /// no row for that month, AddEmployee first creates the row and calculates it.
        /// </summary>
        public bool UpdatePerformanceItem(string month, string employeeid, string peitemid, decimal newvalue)
        {
            try
            {
                // The placeholders are filled with String.Replace, not String.Format. Only {0},
                // {1}, {3} and {4} appear, giving performancedate='month' and employeeid='id'.
                string strWhere = "{0}='{1}' and {3}='{4}'";
                strWhere = strWhere.Replace("{0}", "performancedate");
                strWhere = strWhere.Replace("{1}", month);
                strWhere = strWhere.Replace("{3}", "employeeid");
                strWhere = strWhere.Replace("{4}", employeeid);
                DataView dvpeitem = QueryByCondition(strWhere);
                if (dvpeitem == null || dvpeitem.Count == 0)
                {
                    if (!AddEmployee(employeeid, month))
                    {
                        ProcessException("更新考核分失败", "此员工没有考核项目，并且新开失败！");
                        return false;
                    }
                }
                string strSQL = "update t_performance set {0}={1} where {2}";
                dvpeitem = _itembi.QueryByCondition(null);
                // Finds the target column from the item's position in the archive. If no item has
                // this peitemid, {0} stays in the statement, which then cannot run and ends in the
                // catch block.
                for (int i = 0; i < dvpeitem.Count; i++)
                {
                    if (dvpeitem[i]["peitemid"].ToString().Equals(peitemid))
                    {
                        strSQL = strSQL.Replace("{0}", "peitem" + i.ToString("00"));
                    }
                }
                // The new value is written into the SQL without quotes, as a number.
                strSQL = strSQL.Replace("{1}", newvalue.ToString());
                strSQL = strSQL.Replace("{2}", strWhere);
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                return true;
            }
            catch (Exception e)
            {
                ProcessException("更新考核项目失败", e.Message);
                return false;
            }
        }

        /// <summary>
        /// True when the month has at least one performance row. AddMonth and DeleteMonth rely on
        /// this check.
        /// </summary>
        public bool IsExistingMonth(string month)
        {
            string strWhere = "performancedate = '" + month + "'";
            int count = GetCountByCondition(strWhere);
            if (count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when this employee already has a row for the month.
        /// </summary>
        public bool IsExistingEmployee(string employeeid, string month)
        {
            string strWhere = "performancedate = '" + month + "' and ";
            strWhere += "employeeid='" + employeeid + "'";
            int count = GetCountByCondition(strWhere);
            if (count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the months that have rows, newest first by string order. It returns null rather
        /// than an empty list when there are none or the query fails.
        /// </summary>
        public ArrayList GetOpenMonth()
        {
            try
            {
                string strSQL = "SELECT distinct performancedate FROM t_performance order by performancedate desc";
                DataView dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "t_month");
                if (dv != null && dv.Count > 0)
                {
                    ArrayList month = new ArrayList(dv.Count);
                    for (int i = 0; i < dv.Count; i++)
                    {
                        month.Add(dv[i][0].ToString());
                    }
                    return month;
                }
                return null;
            }
            catch (Exception e)
            {
                ProcessException("查询已开的考核月份失败", e.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the performanceid of the first row for the month and employee, or null when
        /// there is no such row.
        /// </summary>
        public string GetIDBy(string month, string employeeid)
        {
            string strWhere = "performancedate = '" + month + "' and ";
            strWhere += "employeeid='" + employeeid + "'";
            DataView dv = QueryByCondition(strWhere);
            if (dv != null && dv.Count > 0)
            {
                return dv[0]["performanceid"].ToString();
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Passes errors from the subscribed helper objects into this object's own error reporting.
        /// </summary>
        private void bi_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            ProcessException(e.OperateInfo, e.ErrMsg);
        }
    }
}
