/*
 * Answers employee-history queries through the inherited GetDissEmployee and counts matching
 * t_employee rows directly, returning -1 when the count cannot be read.
 */
using System;
using System.Data;
using etier.db;
using humanresource.business.bi;
using humanresource.business.util;

namespace humanresource.business.bo
{
	/// <summary>
	/// EmployeeHistoryBO 的摘要说明。
	/// </summary>
	public class EmployeeHistoryBO : EmployeeBO,EmployeeHistoryBI 
	{
		public EmployeeHistoryBO()
		{
		}

        public System.Data.DataView QueryByCondition(string strWhere)
		{
			return this.GetDissEmployee(strWhere);
        }

		/// <summary>
		/// 返回符合查询条件的记录数量
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns>符合查询条件的记录数量</returns>
		public override int GetCountByCondition(string strWhere)
		{			
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_employee";
				
				if(strWhere != null && strWhere.Length != 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				
				object[] objCnt = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);

				if (objCnt != null)
				{
					// Only the first column of the returned record is read, converted through its
					// string form.
					return Convert.ToInt32(objCnt[0].ToString());
				}
			}
			catch(Exception err)
			{
				ProcessException("根据条件取得记录数失败",err.Message);
			}			
			// -1 covers both a null record and a caught exception, so callers can tell it apart
			// from a real count of zero.
			return -1;
		}
	}
}
