/*
 * Queries and derives software version records. Full version numbers are strings made of software,
 * version and small-version parts joined by dots. GetMaxVersionNO finds the highest stored number
 * under a prefix, and GetNewVersion compares it with a candidate. Failures go to ProcessException
 * and the caller gets null.
 */
using System;
using System.Windows.Forms;
using System.Data;

using etier.business.bi;
using etier.db;
using etier.util;

namespace etier.business.bo
{
	///<summary>
	///软件版本数据BO	
	///</summary>
	public class VersionBO: DefaultVersionBO,VersionBI
	{
        //软件版本文件
        private const string VERSIONFILE = "version.xml";

        //根据软件编号查询相关版本信息
        public DataView QueryBySoftID(string softid)
        {
            if (softid != null && softid.Length > 0)
            {
                // The value is escaped with ToSqlString before it is quoted into the condition.
                string strCondition = "softid='" + StringConvert.ToSqlString(softid) + "'";
                return QueryByCondition(strCondition);
            }
            else
            {
                // A null or empty id is reported and yields null instead of querying every row.
                this.ProcessException("查询失败", "软件编号不能为空!");
                return null;
            }
        }

        public string GetMaxVersionNO(string soft, string versionno)
        {
            try
            {
                // Small versions are numbers, so the highest is the greatest of the longest ones
                // under "soft.versionno.".
                string strPrev = soft + "." + versionno + ".";
                string strSql = "SELECT max(versionno) FROM s_version WHERE versionno like '"
                                    + StringConvert.ToSqlString(strPrev) + "%' and len(versionno)=(SELECT max(len(versionno)) FROM s_version WHERE versionno like '"
                                    + StringConvert.ToSqlString(strPrev) + "%')";
				// A null result means no row came back, and the method then returns null.
				object[] itemvalue = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
              
                if (itemvalue != null)
                    return itemvalue[0].ToString();
                else
                    return null;
              
            }
            catch (Exception e)
            {
                // The error is reported and execution falls through to the final null return.
                ProcessException("检索最新版本失败", e.Message);
            }

            return null;
        }

        public string GetNewVersion(string soft, string versionno, string smallversion)
        {
            string strSQL = GetMaxVersionNO(soft, versionno);
            if (strSQL != null)
            {
                // Both share the prefix, so the longer small version is the higher number.
                string strCur = soft + "." + versionno + "." + smallversion;
                // For example, stored "A.1.10" against candidate "A.1.9" gives lengths 6 and 5, so
                // the comparison is positive; equal lengths fall back to comparing the strings.
                int nCpm = strSQL.Length == strCur.Length ? strSQL.CompareTo(strCur) : strSQL.Length.CompareTo(strCur.Length);
                // The result types differ: a higher stored value is returned as a full number, a
                // lower one returns only the small version, and an equal one returns null.
                if (nCpm > 0)
                    return strSQL;
                if (nCpm < 0)
                    return smallversion;
            }
           return null;
        }
	}
}
