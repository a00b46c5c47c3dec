/*
 * Finds workflow statuses: one status by flow and name loaded into this object's properties, or
 * all statuses of a flow as a view.
 */
using System;
using System.Data;
using etier.db;
using etier.business.common;
using etier.business.bi;

namespace etier.business.bo
{
    /// <summary>
    /// StatusBO 的摘要说明
    /// </summary>
    public class StatusBO:DefaultStatusBO,StatusBI
    {
        /// <summary>
        /// 根据状态名称检索状态
        /// </summary>
        /// <param name="flowid">流程编号</param>
        /// <param name="statusname">状态名称</param>
        /// <returns>检索结果</returns>
        public bool RetrieveByName(string flowid, string statusname)
        {
            bool re = false;
            try
            {
                //查询
                string strSQL = "SELECT statusid,flowid,statusname,description FROM u_status WHERE flowid='" + (flowid ?? "").Replace("'", "''") + "' and statusname='" + (statusname ?? "").Replace("'", "''") + "'";
                // Names are matched within one flow only. When no row is found, the properties
                // keep their earlier values and false is returned.
                object[] values = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
                //设置属性
                if (values != null)
                {
                    STATUSID = values[0].ToString();
                    FLOWID = values[1].ToString();
                    STATUSNAME = values[2].ToString();
                    DESCRIPTION = values[3].ToString();
                    re = true;
                }
            }
            catch (Exception e)
            {
                // Query errors are reported and give false.
                ProcessException("检索单条记录失败", e.Message);
            }
            return re;
        }
        /// <summary>
        /// 根据流程编号检索其对应的状态记录集
        /// </summary>
        /// <param name="flowid">流程编号</param>
        /// <returns>状态记录集</returns>
        public DataView QueryByFlowID(string flowid)
        {
            if (flowid == null || flowid.Length == 0)
            {
                // If ProcessException returns instead of throwing, the query still runs with the
                // null-safe filter flowid=''.
                ProcessException("查询状态失败", "请设置流程编号!");
            }
            string strWhere = "flowid='" + (flowid ?? "").Replace("'", "''") + "'";
            return QueryByCondition(strWhere);
        }
    }
}
