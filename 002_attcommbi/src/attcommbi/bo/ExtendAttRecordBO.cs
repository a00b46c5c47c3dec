/*
 * Reads attendance punch records from v_attrecord joined to t_serveremployee by employeeno, with
 * the record id set to null and employeeid set to the matched serveremployeeid. An optional
 * MaxDate keeps only later records, and errors go to ProcessException, leaving the returned
 * DataSet empty.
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
	public class ExtendAttRecordBO : att.business.bo.AttRecordBO, attcommbi.bi.ExtendAttRecordBI
	{
		public DataSet QueryAttRecordByMaxDate(string MaxDate)
		{
			DataSet returnDataSet = new DataSet();
			try
			{

				string strSQL = "SELECT NULL AS attrecordid, v_attrecord.attmachineid,";
				strSQL +="t_serveremployee.serveremployeeid AS employeeid, v_attrecord.employeeno, ";
				strSQL +="v_attrecord.employeename, v_attrecord.startdate, v_attrecord.status, ";
				strSQL +="v_attrecord.cardno, v_attrecord.checkdate, v_attrecord.checktime, ";
				strSQL +="v_attrecord.checktype, v_attrecord.machinename, v_attrecord.description ";
				strSQL +=" FROM v_attrecord INNER JOIN ";
				strSQL +=" t_serveremployee ON v_attrecord.employeeno = t_serveremployee.employeeno";
				if(MaxDate!=null && MaxDate.Length>0)
				{
					// Part of the join's ON clause: checkdate and checktime are joined with a
					// space and compared with MaxDate as text, so MaxDate must be written in the
					// same format for the order to hold.
					strSQL+=" and ((concat(checkdate, ' ', checktime) )> '" + StringConvert.ToSqlString(MaxDate) +"')";
				}

				DBAccessFactory.GetDBAccess().FillDataSet(returnDataSet, strSQL, "v_attrecord");

			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败", e.Message);
			}

			return returnDataSet;
		}

	}
}
