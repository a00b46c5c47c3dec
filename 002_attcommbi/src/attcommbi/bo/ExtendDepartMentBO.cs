/*
 * Returns deptid and description for each u_department row whose description is not an empty
 * string, in a table named u_department. Rows with a NULL description are left out too, since
 * NULL<>'' is not true in SQL.
 */
using System;
using System.Data;

using etier.business;
using etier.db;

namespace attcommbi.bo
{
	/// <summary>
	/// 自定义的 BI 实现
	/// </summary>
	public class ExtendDepartMentBO : etier.business.bo.DepartmentBO, attcommbi.bi.ExtendDepartMentBI
	{
		public DataSet QueryAllDepartId()
		{
			
			DataSet returnDataSet = new DataSet();
			try
			{

				string strSQL = "SELECT deptid ,description ";
				strSQL += " FROM u_department where description<>''";

				DBAccessFactory.GetDBAccess().FillDataSet(returnDataSet, strSQL, "u_department");

			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败", e.Message);
			}

			return returnDataSet;
		}

	}
}
