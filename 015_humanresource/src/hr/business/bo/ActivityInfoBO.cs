/*
 * Loads one t_activityinfo row, found by activity id, into the inherited ACTIVITYINFOID,
 * ACTIVITYID and access-flag properties, and returns whether a row was found.
 */
using System;
using etier.db;
using etier.business;

using hr.business.bi;

namespace hr.business.bo
{
	/// <summary>
	/// ActivityInfoBO 的摘要说明。
	/// </summary>
	public class ActivityInfoBO:DefaultActivityInfoBO,ActivityInfoBI
	{
		public ActivityInfoBO()
		{
		}
        public bool RetrieveByActivityID(string activityid)
        {
            bool result = false;

            try
            {
                // The SELECT column order fixes the record indexes read below, so change both
                // together. Single quotes in the id are doubled so the value stays inside the SQL
                // literal, and a null id becomes an empty string.
                String sql = "SELECT activityinfoid,activityid,canaccessbymanager,canaccessbyparentmanager " +
                            "FROM t_activityinfo WHERE activityid='" + (activityid ?? "").Replace("'", "''") + "'";
                IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
                Object[] record = dbAccess.QueryOneRecord(sql);

                if (record != null)
                {
                    this.ACTIVITYINFOID = record[0].ToString();
                    this.ACTIVITYID = record[1].ToString();
                    this.CANACCESSBYMANAGER = record[2].ToString();
                    this.CANACCESSBYPARENTMANAGER = record[3].ToString();
                    result = true;
                }
            }
            catch (Exception ex)
            {
                ProcessException("检索单条记录失败", ex.Message);
            }

            return result;
        }
	}
}
