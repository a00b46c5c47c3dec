/*
 * Reads leave-bill rows from v_attleavebill whose employeeno matches a row in t_serveremployee,
 * with no date or status filter, into a DataSet table named v_attleavebill. The bill id comes back
 * null and employeeid holds the matched serveremployeeid; on failure ProcessException is called
 * and the DataSet is returned empty.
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
	public class ExtendAttLeaveBillBO : att.business.bo.AttLeaveBillBO, attcommbi.bi.ExtendAttLeaveBillBI
	{
		public DataSet QuerAttLeaveBill()
		{
			DataSet returnDataSet = new DataSet();
			try
			{

				string strSQL = "SELECT NULL AS attleavebillid, t_serveremployee.serveremployeeid AS employeeid,";
				strSQL +="v_attleavebill.leavetype, v_attleavebill.starttime, v_attleavebill.endtime, ";
				strSQL +="v_attleavebill.countdays, v_attleavebill.reason, v_attleavebill.status, ";
				strSQL +="v_attleavebill.auditor, v_attleavebill.description, v_attleavebill.leavebillno,";
				strSQL +="v_attleavebill.timeradio, v_attleavebill.countminutes,v_attleavebill.employeeno ";
				strSQL +="FROM v_attleavebill INNER JOIN ";
				strSQL +="  t_serveremployee ON v_attleavebill.employeeno = t_serveremployee.employeeno "; 

				DBAccessFactory.GetDBAccess().FillDataSet(returnDataSet, strSQL, "v_attleavebill");

			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败", e.Message);
			}

			return returnDataSet;
		}



	}
}
