/*
 * Stops deletes, edits and inserts of leave bills whose start time falls on or before a leave lock
 * date. The lock date is read from a system parameter on every call. Stored rows are checked by
 * counting matches on the ID or a caller's condition plus starttime; batch operations filter the
 * passed DataView. Start times are compared as text with the parameter value, so both need one
 * ordered layout. A refused call reports through ProcessException and returns false; otherwise the
 * base method runs.
 */
using System;
using System.Data;
using etier.business.bi;
namespace att.business.bo
{
    /// <summary>
    /// 扩展的请假单业务对象
    /// </summary>
    public class ExtendAttLeaveBillBO:AttLeaveBillBO
    {

        SystemParamBI _parambi=etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();

        public override bool Delete()
        {
            string value = _parambi.QueryValueByName("请假锁定日期");
            if (value != null && value.Length > 0)
            {
                // The ID and the lock test share one count, so a positive count means this bill
                // lies in the locked range.
                if (GetCountByCondition("attleavebillid='" + IDValue + "' and starttime<='" + value + "'") > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + value);
                    return false;
                }
            }
            return base.Delete();
        }

        public override bool DeleteByCondition(string strWhere)
        {
            string value = _parambi.QueryValueByName("请假锁定日期");
            if (value != null && value.Length > 0)
            {
                int count = 0;
                // Parentheses keep any OR in strWhere under the starttime test.
                if (strWhere != null && strWhere.Length > 0)
                    count = GetCountByCondition("(" + strWhere + ") and starttime<='" + value + "'");
                else
                    count = GetCountByCondition("starttime<='" + value + "'");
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
            if (IDValue != null && IDValue.Length>0)
            {
                string value = _parambi.QueryValueByName("请假锁定日期");
                if (value != null && value.Length > 0)
                {
                    if (GetCountByCondition("attleavebillid='" + IDValue + "' and starttime<='" + value + "'") > 0)
                    {
                        ProcessException("操作失败", "日期锁定至：" + value);
                        return false;
                    }
                    // The new STARTTIME is tested too, so an open bill cannot be moved to start on
                    // or before the lock.
                    if (STARTTIME != null && STARTTIME.Length > 0 && value.CompareTo(STARTTIME) >= 0)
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
            string value = _parambi.QueryValueByName("请假锁定日期");
            // Equality refuses too: a start time equal to the lock value gives CompareTo 0.
            if (value != null && value.Length > 0 && STARTTIME != null && STARTTIME.Length > 0 && STARTTIME.CompareTo(value) <= 0)
            {
                ProcessException("操作失败", "日期锁定至：" + value);
                return false;
            }
            return base.Insert();
        }

        public override bool UpdateRows(DataView dv)
        {
            string value = _parambi.QueryValueByName("请假锁定日期");
            if (value != null && value.Length > 0)
            {
                if (dv == null) return false;
                dv.RowFilter = "starttime<='" + value + "'";
                if (dv.Count > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + value);
                    return false;
                }

                // With the date filter still set, original rows expose pre-edit start times. This
                // catches rows that were deleted, and rows edited to a later time.
                dv.RowStateFilter = DataViewRowState.OriginalRows;
                if (dv.Count > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + value);
                    return false;
                }

                dv.RowFilter = null;
            }
            return base.UpdateRows(dv);
        }

        public override bool InsertRows(DataView dv)
        {
            string value = _parambi.QueryValueByName("请假锁定日期");
            if (value != null && value.Length > 0)
            {
                // A null view returns false without a ProcessException message.
                if (dv == null) return false;
                dv.RowFilter = "starttime<='" + value + "'";
                if (dv.Count > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + value);
                    return false;
                }

                dv.RowFilter = null;
            }
            return base.InsertRows(dv);
        }
    }
}
