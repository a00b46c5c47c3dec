/*
 * Looks up and maintains hrdept rows, whose positional deptid grows by two characters per level
 * and whose remark holds the source department id. GetHRDeptIDByID maps a source id to its hrdept
 * id, and GetMaxSonDeptIDByID finds the highest direct child id. UpdateName renames a row found by
 * remark, and UpdateIDs re-prefixes a whole subtree. Each method reports errors through
 * ProcessException instead of throwing.
 */
using System;
using etier.util;


namespace humanresource.business.bo
{
	public class HRDeptBO:DefaultHRDeptBO,humanresource.business.bi.HRDeptBI
	{
		public virtual string GetHRDeptIDByID(string deptid)
		{

            // Null and the root id map straight to null without a query.
            if (deptid == null || deptid == etier.business.util.Department.ROOTID)
            {
                return null;
            }
            
            string retVal = null;
			
			try
			{
				string sqlStr = "SELECT deptid FROM hrdept WHERE remark='" + StringConvert.ToSqlString(deptid) + "'";
				object[] obj = ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryOneRecord(sqlStr);
                
                // Null is returned when no hrdept row has this remark or when the query fails.
                if (obj != null)
                {
                    retVal = obj[0].ToString().Trim();
                }
			}
			catch(Exception ee)
			{
				ProcessException("检索单条记录失败", ee.Message);
			}
			
			return retVal;
		}

        public virtual string GetMaxSonDeptIDByID(string deptid)
        {
            string retVal = null;
            try
            {
                // Each _ in LIKE matches exactly one character, so only ids two characters longer
                // than the prefix match: for 03, that is 0301 to 0399 but not 030101. MAX over no
                // rows still returns one row holding NULL, so an empty string means no child and
                // null means the query failed.
                string sqlStr = "SELECT max(deptid) FROM hrdept WHERE deptid like '" + StringConvert.ToSqlString(deptid ?? "") + "__'";
                object[] obj = ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryOneRecord(sqlStr);

                if (obj != null)
                {
                    retVal = obj[0].ToString().Trim();
                }
            }
            catch (Exception ee)
            {
                ProcessException("检索单条记录失败", ee.Message);
            }

            return retVal;
        }

        
        /// <summary>
        /// 更新部门的名称，一般只有来自人力资源管理系统的部门才能
        /// 修改名称，自建部门只能修改考勤层内容
        /// </summary>
        public virtual bool UpdateName(string etierid, string name)
        {
            // A blank id returns false without a query; the match is on remark, the source
            // department id.
            if (etierid != null && etierid.Trim().Length != 0)
            {
                string sqlStr = "UPDATE hrdept SET ";
                sqlStr = sqlStr + "deptname" + "='" + StringConvert.ToSqlString(name ?? "") + "'";
                sqlStr = sqlStr + " WHERE " + "remark" + "='" + StringConvert.ToSqlString(etierid) + "'";
                try
                {
                    ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(sqlStr);

                    return true;
                }
                catch (Exception ee)
                {
                    ProcessException("更新记录失败", ee.Message);
                }
            }

            return false;
        }

        /// <summary>
        /// 更新部门的ID，对于分组操作来说才有用
        /// </summary>
        /// <param name="oldid">原部门编号前缀</param>
        /// <param name="newid">新部门编号前缀</param>
        public virtual bool UpdateIDs(string oldid, string newid)
        {
            try
            {
                string safeOldId = StringConvert.ToSqlString(oldid ?? "");
                string safeNewId = StringConvert.ToSqlString(newid ?? "");
                // STUFF(s,1,n,new) replaces the first n characters, n being the length of oldid,
                // in deptid and deptno of every row starting with oldid, so a whole subtree moves.
                // Example: oldid 03 and newid 0502 turn 0301 into 050201. hremployee.deptid is not
                // changed here.
                string strSql = "update hrdept set deptid = stuff(deptid,1," + (oldid ?? "").Length + ",'" + safeNewId + "'),deptno = stuff(deptno,1," + (oldid ?? "").Length + ",'" + safeNewId + "') WHERE deptid like '" + safeOldId + "%'";
                ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);

                return true;
            }
            catch (Exception ee)
            {
                ProcessException("更新部门编号失败", ee.Message);
            }

            return false;
        }
	}
}
