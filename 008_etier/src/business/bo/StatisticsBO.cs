/*
 * Loads one statistics definition from u_statistics by its name into this object's properties.
 */
using System;
using System.Data;
using etier.db;
using etier.business.common;
using etier.business.bi;

namespace etier.business.bo
{
    /// <summary>
    /// StatisticsBO 的摘要说明。
    /// </summary>
    public class StatisticsBO:DefaultStatisticsBO,StatisticsBI
    {
        public DataView GetStatItemsById(string strId)
        {
            if (strId == null || strId.Length == 0)
                return null;
            StatItemBO bi = new StatItemBO();
            return null;
        }
        /// <summary>
        /// 检索统计项目信息
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public virtual bool RetrieveByStatName(string strName)
        {
            bool re = false;
            try
            {
                //查询
                string strSQL = "SELECT statisticsid,statname,queryname,tablename,description FROM u_statistics WHERE statname='" + (strName ?? "").Replace("'", "''") + "'";
                // QueryOneRecord returns the row in select-list order, so indexes 0 to 4 map to
                // the five selected columns. A null name is searched as an empty string.
                object[] values = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
                //设置属性
                if (values != null)
                {
                    STATISTICSID = values[0].ToString();
                    STATNAME = values[1].ToString();
                    QUERYNAME = values[2].ToString();
                    TABLENAME = values[3].ToString();
                    DESCRIPTION = values[4].ToString();
                    re = true;
                }
            }
            catch (Exception e)
            {
                // Errors are reported and leave re false, so the caller learns only whether a row
                // was loaded.
                ProcessException("检索单条记录失败", e.Message);
            }
            return re;
        }
        
    }
}
