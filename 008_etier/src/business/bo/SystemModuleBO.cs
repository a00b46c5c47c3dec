/*
 * Lists second-level modules, optionally limited to one system.
 */
using System;
using System.Data;
using etier.db;
using etier.business.common;
using etier.business.bi;

namespace etier.business.bo
{
    /// SystemModuleBO 的摘要说明
    /// </summary>
    public class SystemModuleBO:DefaultSystemModuleBO,SystemModuleBI
    {
        /// <summary>
        /// 根据系统编号检索所有二级模块记录
        /// </summary>
        /// <returns>检索结果</returns>
        public DataView QueryBySystemID(string systemid)
        {
            if (systemid == null || systemid.Length == 0)
            {
                // A null or empty system id passes a null condition, so the base query runs with
                // no system filter.
                return QueryByCondition(null);
            }
            else
            {
                string strWhere = "systemid='" + systemid.Replace("'", "''") + "'";
                return QueryByCondition(strWhere);
            }
        }
    }
}
