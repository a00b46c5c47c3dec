/*
 * Adds a bulk department move to the default hremployee business object.
 */
using System;
using etier.util;

namespace humanresource.business.bo
{
	/// <summary>
	/// HREmployeeBO 的摘要说明。
	/// </summary>
	public class HREmployeeBO:DefaultHREmployeeBO,humanresource.business.bi.HREmployeeBI
	{
		/// <summary>
		/// Moves every hremployee row from srcDeptID to destDeptID, treating null ids as empty.
		/// Returns true whenever the statement ran, even if no row matched.
		/// </summary>
		public bool ChangeDeptID(string srcDeptID,string destDeptID)
        {
            
            bool retVal=false;
            

			string strSql;
			
			strSql = "UPDATE hremployee SET deptid='" + StringConvert.ToSqlString(destDeptID ?? "") + "' WHERE deptid='"+StringConvert.ToSqlString(srcDeptID ?? "")+"'";
            try
            {
                ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);

                retVal = true;
            }
            catch (Exception ee)
            {
                ProcessException("更新记录失败", ee.Message);
            }

			return retVal;
        }

		public HREmployeeBO()
		{
		}

	}
}
