/*
 * Reads the view v_status_activity in two projections, one with status columns and one with
 * activity columns, each filtered by a where clause from the caller. Both can set Chinese column
 * captions and report errors through ProcessException.
 */
using System;
using System.Data;
using etier.db;
using etier.business.common;
using etier.business.bi;

namespace etier.business.bo
{
    /// Status_activityBO 的摘要说明
    /// </summary>
    public class Status_activityBO:DefaultStatus_activityBO,Status_activityBI
    {
        /// <summary>
        /// 根据用户给定的条件查询，只检索可见性的记录
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>查询结果数据集</returns>
        public DataView QueryStatusByCondition(string strWhere)
        {
            DataView dataview = null;
            try
            {
                string strSQL = "SELECT status_activityid,statusid,statusname FROM v_status_activity";
                // strWhere is appended verbatim after WHERE, so it must be a complete SQL
                // condition. Null or empty reads every row of the view.
                if (strWhere != null && strWhere.Length != 0)
                {
                    strSQL += " WHERE " + strWhere;
                }
                // The result table is named u_status_activity although it comes from the view.
                dataview = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "u_status_activity");
                // Captions change only the display titles. Code still reaches the columns by their
                // original names.
                if (IsShowChineseColumnName)
                {
                    dataview.Table.Columns["status_activityid"].Caption = "状态动作编号";
                    dataview.Table.Columns["statusid"].Caption = "状态编号";
                    dataview.Table.Columns["statusname"].Caption = "状态名称";
                }
            }
            catch (Exception e)
            {
                // A failure while setting captions still returns the view already loaded. Only a
                // failed query leaves dataview null.
                ProcessException("检索数据集失败", e.Message);
            }
            return dataview;
        }

        /// <summary>
        /// 根据用户给定的条件查询，只检索可见性的记录
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>查询结果数据集</returns>
        public DataView QueryActivityByCondition(string strWhere)
        {
            DataView dataview = null;
            try
            {
                string strSQL = "SELECT status_activityid,activityid,activityname FROM v_status_activity";
                if (strWhere != null && strWhere.Length != 0)
                {
                    strSQL += " WHERE " + strWhere;
                }
                dataview = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "u_status_activity");
                if (IsShowChineseColumnName)
                {
                    dataview.Table.Columns["status_activityid"].Caption = "状态动作编号";
                    dataview.Table.Columns["activityid"].Caption = "动作编号";
                    dataview.Table.Columns["activityname"].Caption = "activityname";
                }
            }
            catch (Exception e)
            {
                ProcessException("检索数据集失败", e.Message);
            }
            return dataview;
        }
    }
}
