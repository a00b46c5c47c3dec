/*
 * Applies the insurance lock-date parameter (保险锁定日期) to the insurance register business object,
 * testing registerdate instead of effectdate. Single-record calls check the stored row through
 * GetCountByCondition, and DataView calls filter the view itself. Any date on or before the lock
 * date makes the call report through ProcessException and return false before the base class runs.
 * An empty or missing parameter leaves every base operation unchecked.
 */
using System;
using System.Windows.Forms;
using static etier.business.ABusinessFactory;
using System.Data;

namespace salary.business.bo
{
	/// <summary>
	/// ExtendInsuranceRegisterBO 的摘要说明。
	/// </summary>
	public class ExtendInsuranceRegisterBO: InsuranceRegisterBO
	{
        /// <summary>
        /// One parameter accessor per object; the lock date is fetched fresh on each write call,
        /// not cached.
        /// </summary>
        private etier.business.bi.SystemParamBI _parambi = BusinessFactory.CreateSystemParamBI();

		public ExtendInsuranceRegisterBO()
		{			
		}

        /// <summary>
        /// Doubles single quotes so the values can be placed inside quoted SQL literals; null stays
        /// null.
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
                // A stored register row with this ID dated within the lock blocks the delete.
                if (GetCountByCondition("insuranceregisterid='" + EscapeSql(this.IDValue) + "' and registerdate<='" + EscapeSql(_lockdate) + "'") > 0)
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
                int c ;
                // The parentheses keep an OR inside the caller's condition from escaping the date
                // test. With an empty condition, any locked row in the table blocks the delete.
                if (strWhere != null && strWhere.Length>0)
                    c = GetCountByCondition("(" + strWhere + ") and registerdate<='" + EscapeSql(_lockdate) + "'");
                else
                    c = GetCountByCondition("registerdate<='" + EscapeSql(_lockdate) + "'");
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
            // A record with no ID is treated as new and handed to Insert, which does its own date
            // check.
            if (this.IDValue != null && IDValue.Length>0)
            {
                string _lockdate = _parambi.QueryValueByName("保险锁定日期");
                if (_lockdate != null && _lockdate.Length> 0)
                {
                    // First the date already stored for this ID is checked, so a locked record
                    // cannot be edited at all.
                    if (GetCountByCondition("insuranceregisterid='" + EscapeSql(this.IDValue) + "' and registerdate<='" + EscapeSql(_lockdate) + "'") > 0)
                    {
                        ProcessException("操作失败", "日期锁定至："+_lockdate);
                        return false;
                    }

                    // Then the new registerdate is checked, so an open record cannot be moved into
                    // the locked range. Equal dates count as locked, and the comparison is by
                    // text.
                    if (this.REGISTERDATE != null && this.REGISTERDATE.Length > 0 &&
                        _lockdate.CompareTo(this.REGISTERDATE) >= 0)
                    {
                        ProcessException("操作失败", "日期锁定至："+_lockdate);
                        return false;
                    }
                }

                return base.Update();
            }
            return Insert();
        }

        /// <summary>
        /// insert the dataview
        /// </summary>
        public override bool Insert()
        {
            string _lockdate = _parambi.QueryValueByName("保险锁定日期");
            // A record with an empty registerdate passes, because the check needs both a lock date
            // and a record date.
            if (_lockdate != null && _lockdate.Length> 0 && 
                this.REGISTERDATE != null && this.REGISTERDATE.Length>0 &&
                this.REGISTERDATE.CompareTo(_lockdate)<=0)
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

                // Any row whose current registerdate falls in the locked range stops the whole
                // batch.
                dv.RowFilter = "registerdate<='" + _lockdate + "'";
                if (dv.Count > 0)
                {
                    ProcessException("操作失败", "日期锁定至："+_lockdate);
                    return false;
                }

                // The filter now sees original versions, which catches locked rows that were
                // changed or deleted in the view.
                dv.RowStateFilter = DataViewRowState.OriginalRows;
                if (dv.Count > 0)
                {
                    ProcessException("操作失败", "日期锁定至："+_lockdate);
                    return false;
                }

                dv.RowFilter = null;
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

                // Added rows have only current values, so a single filter covers the whole insert
                // batch.
                dv.RowFilter = "registerdate<='" + _lockdate + "'";
                if (dv.Count > 0)
                {
                    ProcessException("操作失败", "日期锁定至："+_lockdate);
                    return false;
                }
                dv.RowFilter = null;
            }
            return base.InsertRows(dv);
        }
	}
}
