/*
 * Reads add-check bill rows from v_addcheckbill joined to t_serveremployee on employeeno and fills
 * them into a table named t_addcheckbill. The bill id column is always null and employeeid carries
 * the matched serveremployeeid. An optional MaxDate keeps only later rows; on any failure the
 * error goes to ProcessException and an empty DataSet is returned.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using etier.business;
using etier.db;
using etier.util;

namespace attcommbi.bo
{
	/// <summary>
	/// 自定义的 BI 实现
	/// </summary>
	public class ExtendAttAddCheckBillBO : att.business.bo.AddCheckBillBO, attcommbi.bi.ExtendAttAddCheckBillBI
	{
		public DataSet QueryAttAddCheckBillByMaxDate(string MaxDate)
		{
			DataSet returnDataSet = new DataSet();
			try
			{

				string strSQL = "SELECT NULL AS addcheckbillid, t_serveremployee.serveremployeeid AS employeeid,";
				strSQL +=" v_addcheckbill.checkdate, v_addcheckbill.checktime1, v_addcheckbill.checktime2, ";
				strSQL +=" v_addcheckbill.checktime3, v_addcheckbill.checktime4, v_addcheckbill.checktime5, ";
				strSQL +="v_addcheckbill.checktime6, v_addcheckbill.checktime7, v_addcheckbill.checktime8, ";
				strSQL +=" v_addcheckbill.checktime9, v_addcheckbill.checktime10, v_addcheckbill.description,  v_addcheckbill.status, v_addcheckbill.auditor ";
				strSQL +=" FROM v_addcheckbill INNER JOIN ";
				strSQL +="  t_serveremployee ON v_addcheckbill.employeeno = t_serveremployee.employeeno "; 
				if(MaxDate!=null && MaxDate.Length>0)
				{
					// Appended to the join's ON clause, so it limits which rows match; it compares
					// the text of checkdate, a space and checktime1 with MaxDate as strings, so
					// MaxDate must use the same format to order correctly.
					strSQL+=" and ((concat(checkdate, ' ', checktime1) )> '" + StringConvert.ToSqlString(MaxDate) +"')";
				}

				DBAccessFactory.GetDBAccess().FillDataSet(returnDataSet, strSQL, "t_addcheckbill");

			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败", e.Message);
			}

			return returnDataSet;
		}

	}
}
