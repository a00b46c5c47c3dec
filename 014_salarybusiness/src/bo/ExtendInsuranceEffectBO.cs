/*
 * Puts a date lock on the insurance effect business object. Every write path reads the insurance
 * lock-date parameter (保险锁定日期). When it is set, the object refuses to delete, insert or update a
 * record whose effectdate is on or before it. Single-record calls ask the database through
 * GetCountByCondition, while DataView calls filter the view in memory. A refused call reports
 * through ProcessException and returns false without reaching the base class. An empty or missing
 * parameter turns every check off.
 */
using System;
using static etier.business.ABusinessFactory;
using System.Windows.Forms;
using System.Data;

namespace salary.business.bo
{
	/// <summary>
	/// ExtendInsuranceEffectBO 的摘要说明。
	/// </summary>
	public class ExtendInsuranceEffectBO: InsuranceEffectBO
	{
        /// <summary>
        /// Created once per instance; the lock date itself is read again on every call, so a
        /// changed parameter applies at once.
        /// </summary>
        private etier.business.bi.SystemParamBI _parambi = BusinessFactory.CreateSystemParamBI();

		public ExtendInsuranceEffectBO()
		{			
		}       

        /// <summary>
        /// Doubles single quotes so the ID and the lock date can sit inside quoted SQL literals;
        /// null comes back as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// delete the data view 
        /// </summary>
        public override bool Delete()
        {
            string _lockdate = _parambi.QueryValueByName("保险锁定日期");
            if (_lockdate != null && _lockdate.Length> 0)
            {
                // Counts stored rows with this ID dated on or before the lock, and any match
                // blocks the delete.
                if (GetCountByCondition("insuranceeffectid='" + EscapeSql(this.IDValue) + "' and effectdate<='" + EscapeSql(_lockdate) + "'") > 0)
                {
                    ProcessException("操作失败", "日期锁定至："+_lockdate);
                    return false;
                }
            }

            return base.Delete();
        }


        /// <summary>
        /// delete by the condition 
        /// </summary>
        /// <param name="strWhere">你的查询条件</param>
        public override bool DeleteByCondition(string strWhere)
        {
            string _lockdate = _parambi.QueryValueByName("保险锁定日期");
           
            if (_lockdate != null && _lockdate.Length> 0)
            {
                int c;
                // The caller's condition is wrapped in parentheses so an OR inside it cannot
                // escape the added date test. With no condition the whole table is checked, so one
                // locked row anywhere blocks the delete.
                if (strWhere != null && strWhere.Length>0)
                    c = GetCountByCondition("(" + strWhere + ") and effectdate<='" + EscapeSql(_lockdate) + "'");
                else
                    c = GetCountByCondition("effectdate<='" + EscapeSql(_lockdate) + "'");
                if ( c > 0)
                {
                    ProcessException("操作失败", "日期锁定至："+_lockdate);
                    return false;
                }
            }
            

            return base.DeleteByCondition(strWhere);
           
        }

        /// <summary>
        /// update the data table by the data view object
        /// </summary>
        public override bool Update()
        {
            // With no ID the record counts as new, so the call goes to Insert and its own lock
            // check.
            if (this.IDValue != null && this.IDValue.Length> 0)
            {
                string _lockdate = _parambi.QueryValueByName("保险锁定日期");
                if (_lockdate != null && _lockdate.Length> 0)
                {
                    // The stored date and the edited date are both checked, so a record can be
                    // moved neither out of nor into the locked range.
                    if (GetCountByCondition("insuranceeffectid='" + EscapeSql(this.IDValue) + "' and effectdate<='" + EscapeSql(_lockdate) + "'") > 0)
                    {
                        ProcessException("操作失败", "日期锁定至："+_lockdate);
                        return false;
                    }

                    // Dates compare as strings, so the parameter and effectdate must share a
                    // format whose text order follows time order. A record dated exactly at the
                    // lock date is refused.
                    if (this.EFFECTDATE != null && this.EFFECTDATE.Length > 0 &&
                        _lockdate.CompareTo(this.EFFECTDATE) >= 0)
                    {
                        ProcessException("操作失败", "日期锁定至："+_lockdate);
                        return false;
                    }
                }

                return base.Update();
            }
            return this.Insert();
        }

        /// <summary>
        /// insert the dataview
        /// </summary>
        public override bool Insert()
        {
            string _lockdate = _parambi.QueryValueByName("保险锁定日期");
            // An empty effectdate skips the check, so such a record is inserted.
            if (_lockdate != null && _lockdate.Length> 0 && 
                this.EFFECTDATE != null && this.EFFECTDATE.Length>0 &&
                this.EFFECTDATE.CompareTo(_lockdate)<=0)
            {
                ProcessException("操作失败", "日期锁定至："+_lockdate);
                return false;
            }

            return base.Insert();
        }

        /// <summary>
        /// update the data view 
        /// </summary>
        /// <param name="dv">the editable data view</param>
        /// <returns></returns>
        public override bool UpdateRows(DataView dv)
        {
            string _lockdate = _parambi.QueryValueByName("保险锁定日期");
            if (_lockdate != null && _lockdate.Length > 0)
            {
                if (dv == null)
                    return false;

                // Narrows dv to rows whose current date is in the locked range, and any such row
                // stops the whole batch.
                dv.RowFilter = "effectdate<='" + _lockdate +"'";
                if (dv.Count > 0)
                {
                    ProcessException("操作失败", "日期锁定至："+_lockdate);
                    return false;
                }

                // Switching to original versions while the filter stays in place catches rows that
                // were edited or deleted away from a locked date.
                dv.RowStateFilter = DataViewRowState.OriginalRows;
                if (dv.Count > 0)
                {
                    ProcessException("操作失败", "日期锁定至："+_lockdate);
                    return false;
                }

                dv.RowFilter=null;
            }
            return base.UpdateRows(dv);
        }

        /// <summary>
        /// insert the data view row for the table 
        /// </summary>
        /// <param name="dv">the editable data view</param>
        /// <returns></returns>
        public override bool InsertRows(DataView dv)
        {
            string _lockdate = _parambi.QueryValueByName("保险锁定日期");
            if (_lockdate != null && _lockdate.Length > 0)
            {
                if (dv == null)
                    return false;

                dv.RowFilter = "effectdate<='" + _lockdate+"'";
                if (dv.Count > 0)
                {
                    ProcessException("操作失败", "日期锁定至："+_lockdate);
                    return false;
                }
                dv.RowFilter=null;
            }
            return base.InsertRows(dv);
        }
	}
}
