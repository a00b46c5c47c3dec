/*
 * Locks monthly attendance reports up to a work month held in a system parameter, read again on
 * every call. Deletes, updates, inserts, batch edits, report generation and item recalculation are
 * refused when they touch a workmonth at or before that value. An empty or null parameter turns
 * every check off. Stored rows are checked by counting matches on ID or condition plus workmonth,
 * batch edits by filtering the passed DataView, and generation by comparing the requested month. A
 * refusal reports through ProcessException and returns false; otherwise the base method runs.
 */
using System;
using System.Collections;
using System.Data;
using etier.business.bi;
namespace att.business.bo
{
    public class ExtendAttMonthReportBO:AttMonthReportBO
    {

        /// <summary>
        /// Each override queries this on every call rather than keeping the result.
        /// </summary>
        SystemParamBI _parambi=etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();

        public override bool Delete()
        {
            string value = _parambi.QueryValueByName("考勤月报锁定日期");
            if (value != null && value.Length > 0)
            {
                // A positive count means the stored report's workmonth is within the lock,
                // whatever the in-memory fields now hold.
                if (GetCountByCondition("attmonthreportid='" + IDValue + "' and workmonth<='" + value + "'") > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + value);
                    return false;
                }
            }
            return base.Delete();
        }

        public override bool DeleteByCondition(string strWhere)
        {
            string value = _parambi.QueryValueByName("考勤月报锁定日期");
            if (value != null && value.Length > 0)
            {
                int count = 0;
                // Parentheses keep an OR in strWhere under the workmonth test, as in "(a or b) and
                // workmonth<=…".
                if (strWhere != null && strWhere.Length > 0)
                    count = GetCountByCondition("(" + strWhere + ") and workmonth<='" + value + "'");
                else
                    count = GetCountByCondition("workmonth<='" + value + "'");
                if (count > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + value);
                    return false;
                }
            }
            return base.DeleteByCondition(strWhere);
        }

        public override bool Update()
        {
            if (IDValue != null && IDValue.Length > 0)
            {
                // Only the stored workmonth is checked here; the edited WORKMONTH is not compared.
                string value = _parambi.QueryValueByName("考勤月报锁定日期");
                if (value != null && value.Length > 0)
                {
                    if (GetCountByCondition("attmonthreportid='" + IDValue + "' and workmonth<='" + value + "'") > 0)
                    {
                        ProcessException("操作失败", "日期锁定至：" + value);
                        return false;
                    }
                }
                return base.Update();
            }
            else
                return Insert();
        }

        public override bool Insert()
        {
            string value = _parambi.QueryValueByName("考勤月报锁定日期");
            // This is a text comparison, so workmonth and the parameter need the same zero-padded
            // layout. Otherwise a month "9" would sort after "10".
            if (value != null && value.Length > 0 && WORKMONTH != null && WORKMONTH.Length > 0 && WORKMONTH.CompareTo(value) <= 0)
            {
                ProcessException("操作失败", "日期锁定至：" + value);
                return false;
            }
            return base.Insert();
        }

        public override bool UpdateRows(DataView dv)
        {
            string value = _parambi.QueryValueByName("考勤月报锁定日期");
            if (value != null && value.Length > 0)
            {
                if (dv == null) return false;
                dv.RowFilter = "workmonth<='" + value + "'";
                if (dv.Count > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + value);
                    return false;
                }

                // With the workmonth filter still set, original rows catch reports deleted or
                // edited away from a locked month.
                dv.RowStateFilter = DataViewRowState.OriginalRows;
                if (dv.Count > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + value);
                    return false;
                }

                // Clearing the row filter hands the base method its rows without the date
                // restriction.
                dv.RowFilter = null;
            }
            return base.UpdateRows(dv);
        }

        public override bool InsertRows(DataView dv)
        {
            string value = _parambi.QueryValueByName("考勤月报锁定日期");
            if (value != null && value.Length > 0)
            {
                // A null view returns false without a ProcessException message.
                if (dv == null) return false;
                // New rows have no original version, so only their current values are filtered.
                dv.RowFilter = "workmonth<='" + value + "'";
                if (dv.Count > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + value);
                    return false;
                }

                dv.RowFilter = null;
            }
            return base.InsertRows(dv);
        }

        /// <summary>
        /// 生成月报
        /// </summary>
        /// <param name="workmonth"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override bool GenerateMonthReport(string workmonth, string startdate, string enddate, string condition)
        {
            string value = _parambi.QueryValueByName("考勤月报锁定日期");
            // Equal months refuse: CompareTo gives 0 when workmonth matches the lock value.
            // startdate and enddate are not examined.
            if (value != null && value.Length > 0 && value.CompareTo(workmonth)>=0)
            {
                ProcessException("操作失败", "日期锁定至：" + value);
                return false;
            }

            return base.GenerateMonthReport(workmonth, startdate, enddate, condition);
        }

        /// <summary>
        /// 根据人员生成月报
        /// </summary>
        /// <param name="workmonth"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="employeeid"></param>
        /// <returns></returns>
        public override bool GenerateMonthReportRecord(string workmonth, string startdate, string enddate, string employeeid)
        {
            string value = _parambi.QueryValueByName("考勤月报锁定日期");
            // Same month test as GenerateMonthReport, applied to a single employee.
            if (value != null && value.Length > 0 && value.CompareTo(workmonth) >= 0)
            {
                ProcessException("操作失败", "日期锁定至：" + value);
                return false;
            }
            return base.GenerateMonthReportRecord(workmonth, startdate, enddate, employeeid);
        }
        /// <summary>
        /// 根据项目项的选择，重算
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="itemnames"></param>
        /// <returns></returns>
        public override bool RecalculateItem(string condition, ArrayList itemnames)
        {
            string value = _parambi.QueryValueByName("考勤月报锁定日期");
            if (value != null && value.Length > 0)
            {
                int count = 0;
                // itemnames is not examined; only rows matched by condition within the locked
                // months block recalculation.
                if (condition != null && condition.Length > 0)
                    count = GetCountByCondition("(" + condition + ") and workmonth<='" + value + "'");
                else
                    count = GetCountByCondition("workmonth<='" + value + "'");

                if (count > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + value);
                    return false;
                }
            }
            return base.RecalculateItem(condition, itemnames);
        }
    }
}
