/*
 * Reads overtime-bill rows from v_attovertimebill whose employeeno matches a row in
 * t_serveremployee, with no date or status filter, into a DataSet table named v_attovertimebill.
 * The bill id comes back null and employeeid holds the matched serveremployeeid; on failure
 * ProcessException is called and the DataSet is returned empty.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using etier.business;
using etier.db;

namespace attcommbi.bo
{
	/// <summary>
	/// 自定义的 BI 实现
	/// </summary>
	public class ExtendAttOverTimeBillBO : att.business.bo.AttOvertimeBillBO, attcommbi.bi.ExtendAttOverTimeBillBI
	{
		public DataSet QuerAttOverTimeBill()
		{
			DataSet returnDataSet = new DataSet();
			try
			{

				string strSQL = "SELECT NULL AS attovertimebillid, t_serveremployee.serveremployeeid AS employeeid,";
				strSQL +="v_attovertimebill.overtimetype, v_attovertimebill.starttime, v_attovertimebill.endtime, ";
				strSQL +="v_attovertimebill.countminute, v_attovertimebill.status, v_attovertimebill.auditor, ";
				strSQL +=" v_attovertimebill.description, v_attovertimebill.overtimebillno,  v_attovertimebill.timeratio,v_attovertimebill.employeeno ";
				strSQL +="FROM v_attovertimebill INNER JOIN ";
				strSQL +=" t_serveremployee ON v_attovertimebill.employeeno = t_serveremployee.employeeno";

				DBAccessFactory.GetDBAccess().FillDataSet(returnDataSet, strSQL, "v_attovertimebill");

			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败", e.Message);
			}

			return returnDataSet;
		}

	}
}
