/*
 * Reads change-bill employee rows from v_attchangeemployee that have a matching employeeno in
 * t_serveremployee, with no other filter, into a DataSet table named v_attchangeemployee. Both id
 * columns come back null, employeeid carries the matched serveremployeeid, and a failure yields an
 * empty DataSet after ProcessException.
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
	public class ExtendAttChangeBillBO : att.business.bo.AttChangeBillBO, attcommbi.bi.ExtendAttChangeBillBI
	{
		public DataSet QuerAttChangeBill()
		{
			DataSet returnDataSet = new DataSet();
			try
			{

				string strSQL = "SELECT NULL AS attchangebillid, NULL AS attchangeemployeeid,";
				strSQL +="t_serveremployee.serveremployeeid AS employeeid, ";
				strSQL +="v_attchangeemployee.changebillno, v_attchangeemployee.changetype, ";
				strSQL +="v_attchangeemployee.reason, v_attchangeemployee.status,  v_attchangeemployee.auditor,v_attchangeemployee.employeeno ";
				strSQL +="FROM v_attchangeemployee INNER JOIN ";
				strSQL +=" t_serveremployee ON  v_attchangeemployee.employeeno = t_serveremployee.employeeno";


				DBAccessFactory.GetDBAccess().FillDataSet(returnDataSet, strSQL, "v_attchangeemployee");

			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败", e.Message);
			}

			return returnDataSet;
		}

	}
}
