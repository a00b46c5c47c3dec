/*
 * Applies to reward and penalty records the same lock-date rule that ExtendEmployeeBO applies to
 * employees, keyed on rewarddate and the 奖罚锁定日期 system parameter. Every insert, update and delete
 * path first reads that parameter, whether it works on a single record, a DataView or a condition.
 * An empty value lets the base RewardBO method run. Otherwise a record dated on or before the lock
 * date is refused through ProcessException, and false is returned. Dates are compared as strings,
 * so both sides need the same sortable format.
 */
using System;
using System.Data;
using etier.business;
using etier.business.bo;
using etier.util;
using humanresource.business.bi;
using etier.business.bi;
namespace humanresource.business.bo
{
    /// <summary>
    ///对RewardBO的基类方法进行重写
    /// </summary>
    public class ExtendRewardBO : RewardBO
    {
        // 参数对象。
        private etier.business.bi.SystemParamBI _parambi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
        /// <summary>
        /// 重载删除方法。
        /// </summary>
        /// <returns></returns>
        public override bool Delete()
        {
            // Checks the date stored in the database for this rewardid, so in-memory edits to
            // REWARDDATE cannot unlock a locked record.
            string lockdate = _parambi.QueryValueByName("奖罚锁定日期");
            if (lockdate != null && lockdate.Length > 0)
            {
                if (GetCountByCondition("rewardid='" + EscapeSql(IDValue) + "' and rewarddate<='" + EscapeSql(lockdate) + "'") > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + lockdate);
                    return false;
                }
            }
            return base.Delete();
        }
        /// <summary>
        /// 重载条件删除服务。
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>执行是否成功</returns>
        public override bool DeleteByCondition(string strWhere)
        {
            string lockdate = _parambi.QueryValueByName("奖罚锁定日期");
            if (lockdate != null && lockdate.Length > 0)
            {
                int count =0;
                if (strWhere != null && strWhere.Length > 0)
                {
                    // Parentheses keep any OR in the caller's condition from bypassing the date
                    // test. With no condition, any locked row in the table blocks the delete.
                    count = GetCountByCondition("(" + strWhere + ") and rewarddate<='" + EscapeSql(lockdate) + "'");
                }
                else
                {
                    count = GetCountByCondition("rewarddate<='" + EscapeSql(lockdate) + "'");
                }
                if (count > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + lockdate);
                    return false;
                }
            }
            return base.DeleteByCondition(strWhere);
        }

        /// <summary>
        /// 重载更新方法。
        /// </summary>
        /// <returns></returns>
        public override bool Update()
        {
             
            // Without an id the record is treated as new and sent through Insert.
            if (IDValue != null && IDValue.Length > 0)
            {
                // 对奖罚锁定日期进行验证。
                string lockdate = _parambi.QueryValueByName("奖罚锁定日期");
                if (lockdate != null && lockdate.Length > 0)
                {
                    // Unlike the employee version, there is no status exception, and both checks
                    // run on every update. The stored date must be after the lock date, and so
                    // must the new REWARDDATE when one is given. With lock date 2023-06-30, moving
                    // a record from 2023-07-05 to 2023-06-20 fails on the second test.
                    if (GetCountByCondition("rewardid='" + EscapeSql(IDValue) + "' and rewarddate<='" + EscapeSql(lockdate) + "'") > 0)
                    {
                        ProcessException("操作失败", "日期锁定至：" + lockdate);
                        return false;
                    }
                    if (REWARDDATE != null && REWARDDATE.Length > 0 && lockdate.CompareTo(REWARDDATE) >= 0)
                    {
                        ProcessException("操作失败", "日期锁定至：" + lockdate);
                        return false;
                    }

                }
                return base.Update();
            }
            else
            {
                return Insert();
            }
        }

        /// <summary>
        /// 重载插入方法。
        /// </summary>
        /// <returns></returns>
        public override bool Insert()
        {
            // 对奖罚锁定日期进行验证。
            string lockdate = _parambi.QueryValueByName("奖罚锁定日期");
            if (lockdate != null && lockdate.Length > 0 )
            {
                // An empty REWARDDATE passes. A date equal to the lock date is refused, because
                // CompareTo returns 0.
                if (REWARDDATE != null && REWARDDATE.Length > 0 && REWARDDATE.CompareTo(lockdate) <= 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + lockdate);
                    return false;
                }
            }
            return base.Insert();
        }

        /// <summary>
        /// 复写父类方法，先进行奖罚日期验证。
        /// </summary>
        /// <param name="dv">更新的数据</param>
        /// <returns>执行是否成功</returns>
        public override bool UpdateRows(DataView dv)
        {
            string lockdate = _parambi.QueryValueByName("奖罚锁定日期");
            if (lockdate != null && lockdate.Length > 0)
            {
                // A null view is refused only when a lock date is set.
                if (dv == null)
                {
                    return false;
                }
                // Unlike the employee version, there is no check that the column exists first, so
                // the view must contain rewarddate for this filter expression to apply.
                dv.RowFilter = "rewarddate<='" + lockdate + "'";
                if (dv.Count > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + lockdate);
                    return false;
                }
                // Repeats the count against the values rows had before editing, so deleted or
                // modified rows that were originally in the locked period are also refused.
                dv.RowStateFilter = DataViewRowState.OriginalRows;
                if (dv.Count > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + lockdate);
                    return false;
                }
                // Clears the date filter before the base class receives the view.
                dv.RowFilter = null;
            }
            return base.UpdateRows(dv);
        }

        /// <summary>
        /// 复写父类方法，先进行奖罚日期验证
        /// </summary>
        /// <param name="dv">插入的数据</param>
        /// <returns>执行是否成功</returns>
        public override bool InsertRows(DataView dv)
        {
            string lockdate = _parambi.QueryValueByName("奖罚锁定日期");
            if (lockdate != null && lockdate.Length > 0)
            {
                if (dv == null)
                {
                    return false;
                }
                // Only current values are checked here, since newly added rows have no original
                // version.
                dv.RowFilter = "rewarddate<='" + lockdate + "'";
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
        /// Doubles single quotes for use inside the quoted SQL literals above.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
