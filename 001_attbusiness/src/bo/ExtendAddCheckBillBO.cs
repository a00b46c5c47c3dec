/*
 * Blocks changes to add-check bills dated on or before a lock date held in a system parameter, and
 * passes allowed operations to the base business object. Each override reads the parameter again
 * on every call. A null or empty value skips the check. When a check matches, the override reports
 * through ProcessException and returns false without calling the base. Dates are compared as
 * strings, so the parameter and checkdate need one zero-padded layout for text order to match date
 * order.
 */
using System;
using System.Data;
using etier.business.bi;
namespace att.business.bo
{
    public class ExtendAddCheckBillBO:AddCheckBillBO
    {
        /// <summary>
        /// Created per instance; each override queries it on every call, so a changed lock date
        /// takes effect on the next call.
        /// </summary>
        SystemParamBI _parambi=etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();

        public override bool Delete()
        {
            string value = _parambi.QueryValueByName("补签锁定日期");
            if (value != null && value.Length > 0)
            {
                // The ID and the date test share one count, so a missing ID gives 0 and
                // base.Delete proceeds.
                if (GetCountByCondition("addcheckbillid='" + IDValue + "' and checkdate<='" + value + "'") > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + value);
                    return false;
                }
            }
            return base.Delete();
        }

        public override bool DeleteByCondition(string strWhere)
        {
            string value = _parambi.QueryValueByName("补签锁定日期");
            if (value != null && value.Length > 0)
            {
                int count = 0;
                // The caller's filter is put in parentheses so any OR inside it stays under the
                // date test: "a or b" becomes "(a or b) and checkdate<=…" rather than binding as
                // "a or (b and …)".
                if(strWhere!=null && strWhere.Length > 0)
                    count = GetCountByCondition("(" + strWhere + ") and checkdate<='" + value + "'");
                else
                    count = GetCountByCondition("checkdate<='" + value + "'");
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
                string value = _parambi.QueryValueByName("补签锁定日期");
                if (value != null && value.Length > 0)
                {
                    if (GetCountByCondition("addcheckbillid='" + IDValue + "' and checkdate<='" + value + "'") > 0)
                    {
                        ProcessException("操作失败", "日期锁定至：" + value);
                        return false;
                    }
                    // Both the stored row and the edited CHECKDATE must fall after the lock, so an
                    // open bill cannot be moved back into the locked range.
                    if (CHECKDATE != null && CHECKDATE.Length > 0 && value.CompareTo(CHECKDATE) >= 0)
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
            string value = _parambi.QueryValueByName("补签锁定日期");
            if (value != null && value.Length > 0 && CHECKDATE!=null && CHECKDATE.Length>0 && CHECKDATE.CompareTo(value) <= 0)
            {
                ProcessException("操作失败", "日期锁定至：" + value);
                return false;
            }
            return base.Insert();
        }

        public override bool UpdateRows(DataView dv)
        {
            string value = _parambi.QueryValueByName("补签锁定日期");
            if (value != null && value.Length > 0)
            {
                if (dv == null)return false;
                dv.RowFilter = "checkdate<='" + value + "'";
                if (dv.Count > 0)
                {
                    ProcessException("操作失败", "日期锁定至：" + value);
                    return false;
                }

                // The date filter is still set, so switching to original rows tests the pre-edit
                // values. This catches rows that were deleted, or edited out of the locked range.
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
            string value = _parambi.QueryValueByName("补签锁定日期");
            if (value != null && value.Length > 0)
            {
                if (dv == null)return false;
                dv.RowFilter = "checkdate<='" + value + "'";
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
