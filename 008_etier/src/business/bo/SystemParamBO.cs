/*
 * Reads and writes system parameters by name. Retrieve looks up by name first, then by id, and
 * loads the row into the properties. QueryValueByName and UpdateValue clear PARAMID and set
 * PARAMNAME before calling it. UpdateValue then updates the row it found or inserts a new one.
 */
using System;
using etier.db;
using etier.business.common;
using etier.business.bi;

namespace etier.business.bo
{
    /// SystemParamBO 的摘要说明
    /// </summary>
    public class SystemParamBO:DefaultSystemParamBO,SystemParamBI
    {
        /// <summary>
        /// 根据参数名称查询系统参数
        /// </summary>
        /// <param name="strParamName"></param>
        /// <returns></returns>
        public string QueryValueByName(string strParamName)
        {
            PARAMID=null;
            PARAMNAME=strParamName;
            if (Retrieve())
                return PARAMVALUE;
            // Reached both when no row matches and when the lookup fails.
            return null;
        }
        /// <summary>
        /// 检索单条记录,参数编号或参数名可以检索
        /// </summary>
        /// <returns>检索结果</returns>
        public override bool Retrieve()
        {
            bool re=false;
            try
            {
                //构建条件
                string strWhere="";
                // The name takes precedence even when PARAMID is also set.
                if(PARAMNAME!=null && PARAMNAME.Length!=0)
                {
                    strWhere="paramname='" + PARAMNAME.Replace("'", "''") + "'";
                }
                else if(PARAMID!=null && PARAMID.Length!=0)
                {
                    strWhere="paramid='" + PARAMID.Replace("'", "''") + "'";
                }
                else
                {
                    // With neither set, this exception is caught below and Retrieve returns false
                    // after ProcessException.
                    throw new Exception("参数编号和参数名称都为空！");
                }
                //查询
                string strSQL = "SELECT paramid,paramname,paramvalue,description FROM u_systemparam WHERE " + strWhere;
                object[] values = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
                //设置属性
                if (values != null)
                {
                    PARAMID = values[0].ToString();
                    PARAMNAME = values[1].ToString();
                    PARAMVALUE = values[2].ToString();
                    DESCRIPTION = values[3].ToString();
                    re = true;
                }
            }
            catch (Exception e)
            {
                ProcessException("检索单条记录失败", e.Message);
            }
            return re;
        }
        /// <summary>
        /// 根据参数名称修改参数值
        /// </summary>
        /// <param name="strParamName">参数名称</param>
        /// <param name="strValue">参数值</param>
        /// <returns></returns>
        public bool UpdateValue(string strParamName, string strValue)
        {
            PARAMID=null;
            PARAMNAME=strParamName;
            if (Retrieve())
            {
                PARAMVALUE = strValue; 
                return Update();
            }
            // In the not-found case PARAMNAME still holds strParamName and PARAMID is null, so the
            // new row uses that name. Other properties such as DESCRIPTION keep whatever they held
            // before.
            PARAMVALUE = strValue;
            return Insert();
        }
    }
}
