/*
 * Exposes UI objects filtered by the current UIOBJECTTYPE and SYSTEMID properties.
 */
using System;
using System.Data;
using etier.db;
using etier.business.common;
using etier.business.bi;
namespace etier.business.bo
{
    /// UIObjectBO 的摘要说明
    /// </summary>
    public class UIObjectBO : DefaultUIObjectBO, UIObjectBI
    {
        #region extend (Class) business logic and persistence methods
        /// <summary>
        /// 根据过滤条件在SQL语句中生成Where字句。
        /// </summary>
        public DataView UIObjectDataView
        {
            get
            {
                string strWhere = "";
                // Each property that is set adds one equality condition, joined with AND, and with
                // both empty the condition is an empty string. For example, type "form" and system
                // "S1" give uiobjecttype='form' AND systemid='S1'.
                if (UIOBJECTTYPE != null && UIOBJECTTYPE.Length != 0)
                {
                    strWhere= "uiobjecttype='" + UIOBJECTTYPE.Replace("'", "''") + "'";
                }
                if (SYSTEMID != null && SYSTEMID.Length != 0)
                {
                    if (strWhere.Length != 0)
                    {
                        strWhere += " AND ";
                    }
                    strWhere += "systemid='" + SYSTEMID.Replace("'", "''") + "'";
                }
                // Runs on every read, so changing the properties changes the next result.
                return QueryByCondition(strWhere);
            }
        }

        #endregion extended (Class) business logic and persistence methods
    }
}
