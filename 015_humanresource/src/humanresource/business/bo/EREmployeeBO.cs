/*
 * Attendance-database employee object that adds a bulk move of employees between department ids.
 */
using System;
using etier.business;
using etier.business.common;

namespace humanresource.business.bo
{
	using static humanresource.business.ABusinessParams;
	/// <summary>
	/// BOEREmployeeBO with an implementation for CRUD
	/// </summary>
	public class EREmployeeBO : DefaultEREmployeeBO , humanresource.business.bi.EREmployeeBI 
	{
		private static string SqlText(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}

		public bool ChangeDeptID(string srcDeptID, string destDeptID)
		{
			bool bRet=false;
			string SQL;
			// One statement moves every employee on srcDeptID to destDeptID; a failure is reported
			// and returns false.
			SQL="UPDATE employee SET depart_id='"+SqlText(destDeptID)+"' WHERE depart_id='"+SqlText(srcDeptID)+"'";

			try
			{
				BusinessParams.BeldeViaDBAccess.ExecNonQuery(SQL);
				bRet=true;
			}
			catch(Exception e)
			{
				this.ProcessException("更新记录失败",e.Message);
			}

			return bRet;
		}
	}
}
