/*
 * Loads a single product-procedure record by its code into this object's properties. One overload
 * uses the code alone. The other also matches the description, so records that share a code can be
 * told apart. Both read the first row returned and copy its ten columns by position into the
 * properties.
 */
using System;
using etier.db;
using etier.business.common;
using etier.util;
using salary.business.bi;

namespace salary.business.bo
{
    public class ProductProcedureBO : DefaultProductProcedureBO, ProductProcedureBI
    {
        #region 扩展业务方法

        /// <summary>
        /// Returns true and fills the properties when a row matches. If no row matches or the query
        /// throws, it returns false and leaves the properties as they were. A null code is searched
        /// as an empty string.
        /// </summary>
        public bool RetrieveByCode(string code)
        {
            bool returnValue = false;

            try
            {
                string strSQL = "SELECT productprocedureid,productid,procedureid,productprocedurecode,productprocedurename,unitprice," +
                    "badprice,description,worktime,timeprice FROM t_productprocedure WHERE productprocedurecode='" + (code == null ? "" : StringConvert.ToSqlString(code)) + "'";
                // QueryOneRecord returns null when no row matches. The os indexes below follow the
                // column order of the SELECT, so both must change together.
                object[] os = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
                if (os != null)
                {
                    PRODUCTPROCEDUREID = os[0].ToString();
                    PRODUCTID = os[1].ToString();
                    PROCEDUREID = os[2].ToString();
                    PRODUCTPROCEDURECODE = os[3].ToString();
                    PRODUCTPROCEDURENAME = os[4].ToString();
                    UNITPRICE = os[5].ToString();
                    BADPRICE = os[6].ToString();
                    DESCRIPTION = os[7].ToString();
                    WORKTIME = os[8].ToString();
                    TIMEPRICE = os[9].ToString();

                    returnValue = true;
                }


            }
            catch (Exception e)
            {
                ProcessException("检索单条记录失败", e.Message);
            }
            return returnValue;
        }

        /// <summary>
        /// A null or empty desc matches only records whose description is null or the empty string,
        /// not any description. For example, code P1 with desc "" will not find P1 with description
        /// "blue".
        /// </summary>
        public bool RetrieveByCode(string code, string desc)
        {
            bool returnValue = false;

            try
            {
                string condition;
                if (desc == null || desc.Length == 0)
                {
                    condition = "productprocedurecode='" + (code == null ? "" : StringConvert.ToSqlString(code)) + "' and (description is null or description='')";
                }
                else
                {
                    condition = "productprocedurecode='" + (code == null ? "" : StringConvert.ToSqlString(code)) + "' and description='" + StringConvert.ToSqlString(desc) + "'";
                }
                string strSQL = "SELECT productprocedureid,productid,procedureid,productprocedurecode," +
                    "productprocedurename,unitprice,badprice,description,worktime,timeprice FROM t_productprocedure " +
                    "WHERE " + condition + "";
                object[] os = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
                if (os != null)
                {
                    PRODUCTPROCEDUREID = os[0].ToString();
                    PRODUCTID = os[1].ToString();
                    PROCEDUREID = os[2].ToString();
                    PRODUCTPROCEDURECODE = os[3].ToString();
                    PRODUCTPROCEDURENAME = os[4].ToString();
                    UNITPRICE = os[5].ToString();
                    BADPRICE = os[6].ToString();
                    DESCRIPTION = os[7].ToString();
                    WORKTIME = os[8].ToString();
                    TIMEPRICE = os[9].ToString();

                    returnValue = true;
                }


            }
            catch (Exception e)
            {
                ProcessException("检索单条记录失败", e.Message);
            }
            return returnValue;
        }
        #endregion
    }
}
