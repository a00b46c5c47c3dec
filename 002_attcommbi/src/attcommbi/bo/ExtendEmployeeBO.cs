/*
 * Adds two queries on t_employee to the employee business object: all employee numbers, and full
 * rows for a quoted list of numbers. That list is parsed and re-quoted by QuoteEmployeeNoList
 * before it reaches the IN clause. Exceptions inside each try, including a malformed list, go to
 * ProcessException. If that returns, the DataSet filled so far is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using etier.business;
using etier.util;
using att.business.bo;
using att.business.bi;
using etier.db;
using attcommbi.bi;
using humanresource.business.bi;
using attcommbi.bo;
namespace attcommbi.bo
{
    /// <summary>
    /// ExtendEmployeeBO : 出勤考勤、员工管理公用业务逻辑控制器(业务逻辑层)
    /// </summary>
    public class ExtendEmployeeBO : humanresource.business.bo.EmployeeBO, ExtendEmployeeBI
    {
        /// <summary>
        /// 创建员工档案信息的数据集
        /// </summary>
        /// <returns></returns>
        public DataSet QueryAllEmployeeNo()
        {
            DataSet returnDataSet = new DataSet();
            string strSql="";
            try
            {
                // The result table is named AllEmployeeNo and has the single column employeeno.
                strSql = "SELECT employeeno FROM t_employee";
                IDBAccess accessObj = DBAccessFactory.GetDBAccess();
                accessObj.FillDataSet(returnDataSet,strSql,"AllEmployeeNo");
                
            }
            catch (Exception e)
            {
                ProcessException("检索数据集失败", e.Message);
            }
            return returnDataSet;
        }

        /// <summary>
        /// 根据员工工号查询员工信息集合
        /// </summary>
        /// <param name="strEmployeeNo"></param>
        /// <returns></returns>
        public DataSet GetEmployeeByEmployeeNo(string strEmployeeNo)
        {
            DataSet returnDataSet = new DataSet();
            string strSql="";
            try
            {
                strSql=@"SELECT * FROM t_employee where employeeno in("+QuoteEmployeeNoList(strEmployeeNo)+")";
                IDBAccess accessObj = DBAccessFactory.GetDBAccess();
                accessObj.FillDataSet(returnDataSet,strSql,"Employee");
                // Replaces employeeid with a new, empty string column at the end of the column
                // list, so the returned rows carry no id.
                returnDataSet.Tables[0].Columns.Remove("employeeid");
                returnDataSet.Tables[0].Columns.Add("employeeid");
                // Leaves every row Unchanged, so later edits show up as modifications.
                returnDataSet.Tables[0].AcceptChanges();

            }
            catch (Exception e)
            {
                ProcessException("检索数据集失败", e.Message);
            }
            return returnDataSet;
        }

        /// <summary>
        /// 将以逗号分隔的带引号工号列表重新组装为SQL字符串常量列表
        /// </summary>
        /// <param name="strEmployeeNo"></param>
        /// <returns></returns>
        private static string QuoteEmployeeNoList(string strEmployeeNo)
        {
            List<string> values = new List<string>();
            int i = 0;
            // The input must look like 'A', 'B': each item is quoted, items are separated by
            // commas, and whitespace is allowed around them. An empty string, a missing quote or a
            // trailing comma throws ArgumentException.
            while (true)
            {
                while (i < strEmployeeNo.Length && char.IsWhiteSpace(strEmployeeNo[i])) i++;
                if (i >= strEmployeeNo.Length || strEmployeeNo[i] != '\'')
                    throw new ArgumentException("员工工号列表格式不正确", "strEmployeeNo");
                i++;
                StringBuilder sb = new StringBuilder();
                while (true)
                {
                    if (i >= strEmployeeNo.Length)
                        throw new ArgumentException("员工工号列表格式不正确", "strEmployeeNo");
                    if (strEmployeeNo[i] == '\'')
                    {
                        // A doubled quote inside an item stands for one quote character.
                        if (i + 1 < strEmployeeNo.Length && strEmployeeNo[i + 1] == '\'')
                        {
                            sb.Append('\'');
                            i += 2;
                            continue;
                        }
                        i++;
                        break;
                    }
                    sb.Append(strEmployeeNo[i++]);
                }
                // Re-escapes the unescaped value. Example: input 'O''B' yields O'B here and is
                // emitted as 'O''B'.
                values.Add("'" + sb.ToString().Replace("'", "''") + "'");
                while (i < strEmployeeNo.Length && char.IsWhiteSpace(strEmployeeNo[i])) i++;
                if (i >= strEmployeeNo.Length) break;
                // After an item, only a comma or the end of input may follow.
                if (strEmployeeNo[i] != ',')
                    throw new ArgumentException("员工工号列表格式不正确", "strEmployeeNo");
                i++;
            }
            return string.Join(",", values.ToArray());
        }
        

    }
}
