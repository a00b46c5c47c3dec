/*
 * Applies a report-date lock to daily attendance reports. Deletes, updates, inserts, batch edits,
 * report generation and item recalculation are refused when they touch a date on or before the
 * lock value. The lock value is read from a system parameter once in the constructor.
 * Single-record and conditional checks go through the overridden GetCountByCondition, which counts
 * rows of the v_attdailyreport view; batch checks filter the passed DataView. A refusal reports
 * through ProcessException and returns false without calling the base method.
 */
using System;
using System.Collections;
using System.Data;
using etier.business;
using etier.business.bi;
using etier.db;
using att.business.function;
namespace att.business.bo
{
    /// <summary>
    /// 扩展的考勤日报
    /// </summary>
    public class ExtendAttDailyReportBO:AttDailyReportBO
    {
        /// <summary>
        /// Null or empty turns off every check below. Otherwise it is compared as text against
        /// report dates, so it needs the same zero-padded yyyy-MM-dd layout used in
        /// GenerateDailyReport.
        /// </summary>
        private string lockdate = null;//锁定的日期

        public ExtendAttDailyReportBO()
        {
            SystemParamBI _parambi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
            // Read only here, so a parameter change made after construction is not seen by this
            // instance.
            lockdate = _parambi.QueryValueByName("考勤日报锁定日期");
        }

        /// <summary>
        /// 删除考勤日报
        /// </summary>
        /// <returns></returns>
        public override bool Delete()
        {
            if (lockdate != null && lockdate.Length>0) 
            {
                if (GetCountByCondition("attdailyreportid='" + IDValue + "' and reportdate<='" + lockdate + "'") > 0)
                {
                    // The message carries the lock value so the user can see how far the lock
                    // reaches.
                    ProcessException("操作失败", "日期锁定至：" + lockdate);
                    return false;
                }
            }
            return base.Delete();
        }

        /// <summary>
        /// 根据条件删除考勤日报
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public override bool DeleteByCondition(string strWhere)
        {
            if (lockdate != null && lockdate.Length > 0) 
            {
                int count = 0;
                if(strWhere!=null && strWhere.Length > 0)
                    count = GetCountByCondition("(" + strWhere + ") and reportdate<='" + lockdate + "'");
                else
                    count = GetCountByCondition("reportdate<='" + lockdate + "'");
                if (count>0)
                {
                    ProcessException("操作失败", "日期锁定至：" + lockdate);
                    return false;
                }
            }
            return base.DeleteByCondition(strWhere);
        }

        /// <summary>
        /// 修改考勤日报
        /// </summary>
        /// <returns></returns>
        public override bool Update()
        {
            // An empty ID is treated as a new record and routed to the overridden Insert, so the
            // insert lock check still applies.
            if (IDValue != null && IDValue.Length>0)
            {
                // Only the stored row's report date is tested here; the edited REPORTDATE is not
                // compared.
                if (lockdate != null && lockdate.Length > 0)
                {
                    if (GetCountByCondition("attdailyreportid='" + IDValue + "' and reportdate<='" + lockdate + "'") > 0)
                    {
                        ProcessException("操作失败", "日期锁定至：" + lockdate);
                        return false;
                    }
                }
                return base.Update();
            }
            else
                return Insert();
        }

        /// <summary>
        /// 插入考勤日报
        /// </summary>
        /// <returns></returns>
        public override bool Insert()
        {
            // CompareTo <= 0 refuses a report dated exactly on the lock day as well as any earlier
            // one.
            if (lockdate != null && lockdate.Length > 0 && REPORTDATE!=null && REPORTDATE.Length>0 && REPORTDATE.CompareTo(lockdate) <= 0)
            {
                ProcessException("操作失败", "日期锁定至：" + lockdate);
                return false;
            }
            return base.Insert();
        }

        /// <summary>
        /// 批量更新考勤日报
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        public override bool UpdateRows(DataView dv)
        {
            if (lockdate != null && lockdate.Length > 0)
            {
                if (dv == null)return false;
                dv.RowFilter = "reportdate<='" + lockdate + "'";
                if (dv.Count > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + lockdate);
                    return false;
                }

                // With the date filter still set, original rows expose pre-edit report dates,
                // catching rows deleted or edited out of the locked range.
                dv.RowStateFilter = DataViewRowState.OriginalRows;
                if (dv.Count > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + lockdate);
                    return false;
                }

                dv.RowFilter = null;
            }
            return base.UpdateRows(dv);
        }

        /// <summary>
        /// 批量插入考勤日报
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        public override bool InsertRows(DataView dv)
        {
            if (lockdate != null && lockdate.Length > 0) 
            {
                // A null view returns false without a ProcessException message.
                if (dv == null)return false;
                // New rows have no original version, so only the current values are filtered.
                dv.RowFilter = "reportdate<='" + lockdate + "'";
                if (dv.Count > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + lockdate);
                    return false;
                }
                dv.RowFilter = null;
            }
            return base.InsertRows(dv);
        }

        /// <summary>
        /// 生成日报
        /// </summary>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override bool GenerateDailyReport(DateTime startdate, DateTime enddate, string condition)
        {
            // Only the start date is tested. If startdate formats equal to lockdate, CompareTo
            // gives 0 and the run is refused; a start one day later passes whatever the end date.
            if (lockdate!=null && lockdate.Length>0 && lockdate.CompareTo(startdate.ToString("yyyy-MM-dd"))>=0)
            {
                ProcessException("操作失败", "日期锁定至：" + lockdate);
                return false;
            }
            return base.GenerateDailyReport(startdate, enddate, condition);
        }

        /// <summary>
        /// 根据人员生成日报
        /// </summary>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="employeeid"></param>
        /// <returns></returns>
        public override bool GenerateDailyReportRecord(DateTime startdate, DateTime enddate, string employeeid)
        {
            // Same start-date test as GenerateDailyReport, applied to one employee's run.
            if (lockdate != null && lockdate.Length>0 && lockdate.CompareTo(startdate.ToString("yyyy-MM-dd")) >= 0)
            {
                ProcessException("操作失败", "日期锁定至：" + lockdate);
                return false;
            }
            return base.GenerateDailyReportRecord(startdate,enddate,employeeid);
        }

        /// <summary>
        /// 根据项目项的选择，重算
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="itemnames"></param>
        /// <returns></returns>
        public override bool RecalculateItem(string condition, ArrayList itemnames)
        {
            if (lockdate != null && lockdate.Length > 0)
            {
                int count = 0;
                // The condition is put in parentheses for the same reason as in DeleteByCondition;
                // itemnames plays no part in the lock test.
                if (condition != null && condition.Length > 0)
                    count = GetCountByCondition("(" + condition + ") and reportdate<='" + lockdate + "'");
                else
                    count = GetCountByCondition("reportdate<='" + lockdate + "'");

                if (count > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + lockdate);
                    return false;
                }
            }
            return base.RecalculateItem(condition, itemnames);
        }

        /// <summary>
        /// 根据条件查询记录数
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public override int GetCountByCondition(string strWhere)
        {
            try
            {
                string strSQL = "SELECT COUNT(*) FROM v_attdailyreport";
                if (strWhere != null && strWhere.Length != 0)
                    strSQL = strSQL + " WHERE " + strWhere;
                // Counts rows of the v_attdailyreport view. Because this method is overridden,
                // every lock check in this class runs this query.
                object[] vos = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSQL);
                if (vos != null)
                    return Convert.ToInt32(vos[0].ToString());
            }
            catch (Exception e)
            {
                ProcessException("根据条件查询记录数失败", e.Message);
            }
            // -1 marks a failed query or an empty result; the lock checks above test only for
            // counts above zero.
            return -1;
        }
    }
}
