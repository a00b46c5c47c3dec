/*
 * Loads the bank-account row for one employee into the inherited properties and returns whether a
 * row came back.
 */
using System;
using etier.db;
using etier.business;

using humanresource.business.bi;

namespace humanresource.business.bo
{
    /// <summary>
    /// BankAccountBO 的摘要说明。
    /// </summary>
    public class BankAccountBO : DefaultBankAccountBO, BankAccountBI
    {
        public BankAccountBO()
        {
        }

        public bool RetrieveByEmployeeID(string employeeid)
        {
            bool result = false;

            try
            {

                // record[0] to record[4] follow this SELECT list, so reordering columns means
                // reordering the assignments. Quotes in the id are doubled to keep it inside the
                // literal, and a null id becomes an empty one.
                String sql = "SELECT bankaccountid,employeeid,accountno,bankname,accoutname " +
                            "FROM t_bankaccount WHERE employeeid='" + (employeeid ?? "").Replace("'", "''") + "'";
                IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
                Object[] record = dbAccess.QueryOneRecord(sql);

                if (record != null)
                {
                    this.BANKACCOUNTID = record[0].ToString();
                    this.EMPLOYEEID = record[1].ToString();
                    this.ACCOUNTNO = record[2].ToString();
                    this.BANKNAME = record[3].ToString();
                    this.ACCOUTNAME = record[4].ToString();
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // If ProcessException returns, result is still false, so callers see a failed
                // lookup the same way as a missing row.
                ProcessException("检索单条记录失败", ex.Message);
            }

            return result;
        }
    }
}
